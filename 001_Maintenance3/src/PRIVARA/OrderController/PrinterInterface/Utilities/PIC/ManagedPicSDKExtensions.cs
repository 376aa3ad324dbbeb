/*
 * Wraps ManagedPicSDK calls so failure codes become null or empty results. A printer name is
 * checked before the specification lookup. Settings are written back one group at a time. OpenSDK
 * and GetMediaInfo chain these calls: look up the printer, set the paper source, A4 page and
 * normal margins, then read the range table to report the A4 minimum and maximum sizes and the
 * names of the enabled media. A separate helper opens the Windows printer UI through rundll32.
 */
using BaseLibrary.Common;
using PRIVARA.OrderController.PIC;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;

namespace PRIVARA.OrderController.PrinterInterface.Utilities.PIC
{
    /// <summary>
    /// PrintPathがnullの場合のUnmanaged SDK FailureStopを防止する。
    /// </summary>
    static class ManagedPicSDKExtensions
    {
        /// <summary>
        /// プリンタ名でSpecificationsを取得する。
        /// </summary>
        /// <param name="in_sdk"></param>
        /// <param name="out_printerSpecifies"></param>
        /// <param name="in_printerName"></param>
        /// <returns></returns>
        public static Error GetNamedPrinterSpecifies(this ManagedPicSDK in_sdk, string in_printerName, out PrinterSpecifies out_printerSpecifies)
        {
            // A null or empty name returns ERROR_PARAMETER with the out value set to null, without
            // reaching the SDK.
            if (string.IsNullOrEmpty(in_printerName))
            {
                out_printerSpecifies = null;
                return Error.ERROR_PARAMETER;
            }

            return in_sdk.GetPrinterSpecifies(out out_printerSpecifies, in_printerName);
        }

        /// <summary>
        /// 文字列取得
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="in_sdk"></param>
        /// <param name="in_item"></param>
        /// <param name="in_value"></param>
        /// <returns></returns>
        public static string GetString<T>(this ManagedPicSDK in_sdk, StringItem in_item, T in_value) where T : struct
        {
            // Any result other than SUCCESS becomes string.Empty, so callers cannot tell a failed
            // lookup from an empty string.
            if (in_sdk.GetString(out var str, in_item, in_value) != Error.SUCCESS)
            {
                return string.Empty;
            }

            return str;
        }

        public static DataInf GetData(this ManagedPicSDK in_sdk)
        {
            var str = string.Empty;
            DataInf dataInf = null;
            // The path buffer filled by the SDK is discarded; null means the read failed.
            if (in_sdk.GetData(ref str, ref dataInf) != Error.SUCCESS) { return null; }
            return dataInf;
        }

        public static Error SetData(this ManagedPicSDK in_sdk, DataInf in_inf)
        {
            // The lambdas capture this variable, not its value, so each one works on whatever
            // DataInf the latest GetData in the loop stored here.
            DataInf inf = null;

            // SetData
            var mergeFuncs = new Func<bool>[]
            {
                () => inf.stSource.Merge(in_inf.stSource),
                () => inf.stMargins.Merge(in_inf.stMargins),
                () => inf.stSourceOption.Merge(in_inf.stSourceOption),
                () => inf.stPage.Merge(in_inf.stPage),
                () => inf.stCopies.Merge(in_inf.stCopies),
                () => inf.stOrientation.Merge(in_inf.stOrientation),
                () => inf.stInk.Merge(in_inf.stInk),
                () => inf.stMedia.Merge(in_inf.stMedia),
                () => inf.stQuality.Merge(in_inf.stQuality),
                () => inf.stColorManagement.Merge(in_inf.stColorManagement),
                () => inf.stColorManagementEx.Merge(in_inf.stColorManagementEx),
                () => inf.stRollLength.Merge(in_inf.stRollLength),
                () => inf.stRollAutocut.Merge(in_inf.stRollAutocut),
                () => inf.stAdjustNoMargins.Merge(in_inf.stAdjustNoMargins),
                () => inf.stBiDirectional.Merge(in_inf.stBiDirectional),
                () => inf.stMultipage.Merge(in_inf.stMultipage),
                () => inf.stMultipageOption.Merge(in_inf.stMultipageOption),
                () => inf.stPIMPrintable.Merge(in_inf.stPIMPrintable),
                () => inf.stTrimMode.Merge(in_inf.stTrimMode)
            };

            var pathBuff = string.Empty;
            var ret = Error.SUCCESS;
            var setRet = Error.SUCCESS;

            var getResult = true;
            // Array order is the order the groups are written. A fresh read happens on the first
            // pass and after every group that changed, so each write is merged into the driver's
            // current state. For example, if Source changes and Margins does not: pass 0 reads,
            // merges and writes; pass 1 reads and merges but does not write; pass 2 reuses that
            // data without reading.
            for (var i = 0; i < mergeFuncs.Length; i++)
            {
                // GetData
                if (getResult)
                {
                    // Set前に最新情報を取得し更新する
                    ret = in_sdk.GetData(ref pathBuff, ref inf);
                    if (ret != Error.SUCCESS)
                    {
                        Trace.WriteLine($"PIC GetData Failure.[{ret}]", "----- Error -----");
                        // A read failure stops at once and returns that error, even when earlier
                        // groups were already written.
                        return ret;
                    }
                }

                getResult = mergeFuncs[i]();

                // SetData
                if (getResult)
                {
                    // A failed SetData is traced; the loop goes on with the remaining groups and
                    // the method returns the last failure.
                    ret = in_sdk.SetData(ref pathBuff, inf);
                    if (ret != Error.SUCCESS)
                    {
                        Trace.WriteLine($"PIC SetData Failure.[{ret}]", "----- Error -----");
                        setRet = ret;
                    }
                }
            }
            // Returns SUCCESS when no group needed writing or every write succeeded.
            return setRet;
        }

        public static PrintingInf GetPrintingInfo(this ManagedPicSDK in_sdk)
        {
            PrintingInf printingInfo = null;
            // null means the SDK call failed.
            if (in_sdk.GetPrintingInfo(ref printingInfo) != Error.SUCCESS) { return null; }
            return printingInfo;
        }

        public static RangeInf GetRange(this ManagedPicSDK in_sdk)
        {
            RangeInf rangeInf = null;
            // null means the SDK call failed.
            if (in_sdk.GetRange(ref rangeInf) != Error.SUCCESS) { return null; }
            return rangeInf;
        }

        /// <summary>
        /// allow printer independent operation
        /// </summary>
        /// <param name="in_sdk"></param>
        /// <returns>process</returns>
        public static Process PrintDialogModeless(this ManagedPicSDK in_sdk, string in_printerName)
        {
            // Quotes are stripped so the name cannot close the quoted /n argument early. A null
            // name interpolates as an empty string.
            var safeName = in_printerName?.Replace("\"", string.Empty);
            var process = System.Diagnostics.Process.Start("rundll32", $"printui.dll,PrintUIEntry /e /n \"{safeName}\"");
            // Blocks until the started process is idle and waiting for input, so the window exists
            // before the caller gets the Process.
            process.WaitForInputIdle();
            return process;
        }

        /// <summary>
        /// Source and A4 page go in one write. Margins are set only after a second read and only if
        /// everything before succeeded, so they are merged against what the driver reports after
        /// the source and page change. If the first read returns null, ret stays SUCCESS from the
        /// lookup and the margin step can still run.
        /// </summary>
        private static Error OpenSDK(this ManagedPicSDK in_sdk, string in_printerName, Source source, out PrinterSpecifies out_printerSpecifies)
        {
            var ret = in_sdk.GetNamedPrinterSpecifies(in_printerName, out out_printerSpecifies);
            if (ret == Error.SUCCESS)
            {
                var inf = in_sdk.GetData();
                if (inf != null)
                {
                    // Merge copies all the compared fields of the new Data, so its attribute,
                    // options and paper size also replace the current ones with whatever a new
                    // Data<T> holds.
                    inf.stSource.Merge(new Data<Source> { lValue = source });
                    inf.stPage.Merge(new Data<Page> { lValue = Page.A4 });
                    ret = in_sdk.SetData(inf);
                }

                inf = in_sdk.GetData();
                if (inf != null && ret == Error.SUCCESS)
                {
                    inf.stMargins.Merge(new Data<Margins> { lValue = Margins.NORMAL });
                    ret = in_sdk.SetData(inf);
                }
            }

            return ret;
        }

        public static bool GetMediaInfo(this ManagedPicSDK in_sdk, Source source, string in_printerName, ref Dictionary<int, string> out_mediaList, ref Size out_minSize, ref Size out_maxSize)
        {
            // PrintPath解決
            if (in_sdk.OpenSDK(in_printerName, source, out var printerSpecifies) != Error.SUCCESS)
            {
                return false;
            }

            var rangeInf = in_sdk.GetRange();
            if (rangeInf == null) { return false; }
            // First throws if the range table has no A4 entry.
            var range = rangeInf.PageData.Where(x => x.lValue == Page.A4).First();

            // stPaperSize1 becomes the minimum and stPaperSize2 the maximum, copied as raw numbers
            // without the RATIO conversion.
            out_minSize = new Size
            {
                Width = range.uOption.stSize.stPaperSize1.width,
                Height = range.uOption.stSize.stPaperSize1.height
            };
            out_maxSize = new Size
            {
                Width = range.uOption.stSize.stPaperSize2.width,
                Height = range.uOption.stSize.stPaperSize2.height
            };

            // Only enabled media are listed, keyed by the media value as an int. The name is empty
            // if its string lookup failed. The caller's dictionary must not be null, and Add
            // throws if a key is already present.
            foreach (var mediaInfo in rangeInf.MediaData.Where(s => s.bIsEnable))
            {
                out_mediaList.Add((int)mediaInfo.lValue, in_sdk.GetString(StringItem.MediaType, mediaInfo.lValue));
            }
            return true;
        }
    }
}
