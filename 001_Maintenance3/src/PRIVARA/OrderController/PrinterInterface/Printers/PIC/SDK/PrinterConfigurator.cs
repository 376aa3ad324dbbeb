/*
 * Opens PIC printer dialogs and reads media information for one named printer through a
 * ManagedPicSDK instance that the object owns. Each dialog method tries the printer-specific route
 * first and falls back to the SDK's own dialog when that route fails. Dispose, which the finalizer
 * also runs, disposes the SDK instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using PRIVARA.OrderController.PrinterInterface.Utilities.PIC;
using PRIVARA.OrderController.PIC;

namespace PRIVARA.OrderController.PrinterInterface.Printers.PIC.SDK
{
    internal class PrinterConfigurator : IDisposable
    {
        /// <summary>
        /// SDKへのアクセストークン
        /// </summary>
        readonly ManagedPicSDK _sdk = new ManagedPicSDK(InternalVersion.Version1934);
        readonly string _printerName = string.Empty;
        PrinterSpecifies _printerSpecifies;

        public PrinterConfigurator(string in_printerName)
        {
            this._printerName = in_printerName;
        }

        ~PrinterConfigurator()
        {
            this.Dispose();
        }

        public void ShowPrintingPreferences()
        {
            // The using block disposes the returned Process at once. Disposing a Process releases
            // its handle but does not end the dialog process.
            using (this._sdk.PrintDialogModeless(this._printerName))
            {
            }
        }

        public bool? ShowPrintingPreferencesDialog(IntPtr in_owner, DialogType in_type = DialogType.Preference)
        {
            var printDialog = new PrintDialog
            {
                hWndParent = in_owner,
                nDialogType = in_type,
            };

            var result = DialogResult.Cancel;
            var err = this._printerSpecifies.pExFunctions.PrintDialogWin(ref printDialog);
            if (err == Error.Success)
            {
                result = printDialog.nResult;
            }
            else
            {
                err = this._sdk.PrintDialog(ref result);
            }

            // When the first call failed, err holds the fallback's result, so null means both
            // dialog calls failed. Otherwise only DialogResult.OK gives true.
            if (err != Error.Success)
            {
                return null;
            }

            return result == DialogResult.OK;
        }

        public void ShowPrinterWindow()
        {
            Process process = null;
            try
            {
                process = this._printerSpecifies.PrinterWindow();
                if (process == null)
                {   // PrinterWindowは未サポート＋エラーなしの時、nullを返す
                    process = this._sdk.PrintDialogModeless(this._printerName);
                }
            }
            catch
            {
                // Any exception from PrinterWindow falls back to the SDK's modeless dialog.
                process = this._sdk.PrintDialogModeless(this._printerName);
            }
            finally
            {
                if (process != null)
                {
                    // Close frees the Process handle only; the window process stays open.
                    process.Close();
                }
            }
        }

        public bool GetMediaInfo(PRIVARA.OrderController.PIC.Source source, ref Dictionary<int, string> out_mediaList, ref Size out_minSize, ref Size out_maxSize)
        {
            // The caller's dictionary is replaced, not filled, before the SDK call, and true is
            // returned whatever the SDK reports.
            out_mediaList = new Dictionary<int, string>();
            this._sdk.GetMediaInfo(source, this._printerName, ref out_mediaList, ref out_minSize, ref out_maxSize);
            return true;
        }

        public void Dispose()
        {
            if (this._sdk != null)
            {
                this._sdk.Dispose();    // pic_lib.dllの未解放Close処理呼び忘れを解消
            }
        }
    }
}
