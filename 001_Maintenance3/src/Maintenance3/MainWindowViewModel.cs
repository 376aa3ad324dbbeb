/*
 * Keeps one Clipper per matching Windows printer and a log of SDK events and actions, newest
 * first. Initialize runs first: it gets printer names from App, opens each through the SDK
 * singleton, and picks the Clipper subtype by whether the printer reports an ASF paper source. It
 * then reads the printer's information and subscribes to the SDK's state-change and error events.
 * The event handlers and GetPrinterSettingInfo find printers by handle through GetPrinterObj.
 * Dispose removes the subscriptions, closes the non-zero handles and saves AppConfig. The
 * selection lists are rebuilt on every get.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BaseLibrary.Common;
using PSMSDK.PSMSDKWrapper.Define;
using PSMSDK.PSMSDKWrapper.SLDSeries;

namespace Maintenance3
{
    /// <summary>
    /// The printers of the series, opened through the SDK, and the log of what was done to them.
    /// </summary>
    public class MainWindowViewModel : BindableBase, IDisposable
    {
        /// <summary>
        /// 接続されているプリンター
        /// </summary>
        public ObservableCollection<Clipper> ClipperList { get; } = new ObservableCollection<Clipper>();

        /// <summary>
        /// ログ(新しいものが先頭)
        /// </summary>
        public ObservableCollection<Information> Log { get; } = new ObservableCollection<Information>();

        /// <summary>
        /// Copied into a list on each get, so a caller holds a snapshot that later selection
        /// changes don't alter.
        /// </summary>
        public IEnumerable<Clipper> SelectedPrinter
        {
            get { return ClipperList.Where(x => x.IsSelected).ToList(); }
        }

        /// <summary>
        /// The selected printers, narrowed by CanDiagnosis; also a fresh snapshot on each get.
        /// </summary>
        public IEnumerable<Clipper> DiagnosablePrinter
        {
            get { return SelectedPrinter.Where(x => x.CanDiagnosis).ToList(); }
        }

        public IEnumerable<Clipper> MaintenanceablePrinter
        {
            get { return SelectedPrinter.Where(x => x.CanMaintenance).ToList(); }
        }

        /// <summary>
        /// Opens every printer of the series that Windows has, reads its information, and listens
        /// to the SDK's state-change and error events.
        /// </summary>
        public void Initialize()
        {
            var printerNames = new List<string>();
            App.Current.GetPrinterList(ref printerNames);
            foreach (string name in printerNames)
            {
                IntPtr handle;
                // The printer is added even when the open fails. IsRegistered then records false,
                // and the reads below still use whatever handle came back.
                PSMERROR err = PSMSDKController.Instance.OpenPrinterEx(name, out handle);
                // オーツーはASF給紙装置を持つ
                var sources = PSMSDKController.Instance.GetPrinterInformation<List<PSM_INFO_PAPERSOURCE>>(handle);
                Clipper printer;
                // A printer with an ASF source becomes an Otsu. A null source list, or one without
                // ASF, gives a SmartClipper.
                if (sources != null && sources.Any(x => x.ePaperSource == PSM_PAPERSOURCE_TYPE.PSM_PAPERSOURCE_ASF))
                {
                    printer = new Otsu();
                }
                else
                {
                    printer = new SmartClipper();
                }
                printer.Name = name;
                printer.Handle = handle;
                printer.IsRegistered = err == PSMERROR.PSMERROR_NO_ERROR;
                ReadPrinterInfo(printer);
                ClipperList.Add(printer);
            }
            // Subscribed after every printer is in the list, so handlers can find them. A second
            // call to Initialize adds every printer again and subscribes twice, so each event is
            // then logged twice.
            PSMEventReceiver.Instance.OnStateChange += this.StateChangeHandler;
            PSMEventReceiver.Instance.OnErrOccurred += this.ErrOccurredHandler;
        }

        /// <summary>
        /// Reads the information of every printer again.
        /// </summary>
        public void RefreshPrinterInfo()
        {
            // Rereads every printer in the list, including those whose open failed.
            foreach (Clipper printer in ClipperList)
            {
                ReadPrinterInfo(printer);
            }
        }

        public Clipper GetPrinterObj(IntPtr handle)
        {
            // Compares handles by value and returns null when none match. If several printers hold
            // the same handle value, the first in the list is returned.
            return ClipperList.FirstOrDefault(x => x.Handle == handle);
        }

        /// <summary>
        /// Reads into the printer's Clipper the settings that the SDK has getters for. A setting
        /// whose getter fails keeps its value.
        /// </summary>
        public void GetPrinterSettingInfo(IntPtr handle)
        {
            Clipper printer = GetPrinterObj(handle);
            // An unknown handle reads nothing and leaves every Clipper unchanged.
            if (printer == null)
            {
                return;
            }
            PSMSDKController sdk = PSMSDKController.Instance;

            // 吐出チェック
            var nozzleCheck = new PSM_PERIODNOZZLECHECKINFO2();
            // Each block assigns only on PSMERROR_NO_ERROR, so a failed read keeps the earlier
            // value. The SDK mode is cast by value to the tool's preset enum, so 0 and 1 become
            // OFF and STD. The unsigned counts are cast to int.
            if (sdk.GetPrinterInformation(handle, ref nozzleCheck) == PSMERROR.PSMERROR_NO_ERROR)
            {
                printer.CisSetting = new CISSetting()
                {
                    PresetID = (MNT_AUTONOZZLECHECK_MODE_TYPE)nozzleCheck.eMode,
                    Param1 = nozzleCheck.eJob,
                    Param2 = (int)nozzleCheck.unImageCheck,
                    Param3 = nozzleCheck.eComplementary,
                    Param4 = (int)nozzleCheck.unCleaningCount,
                    Param5 = nozzleCheck.eAction
                };
            }

            // センタリング
            var centering = new PSM_INFO_CENTERINGPRINT();
            if (sdk.GetPrinterInformation(handle, ref centering) == PSMERROR.PSMERROR_NO_ERROR)
            {
                printer.Centering = (PSM_CENTERING)centering.eCentering;
            }

            // 用紙注意喚起
            var notify = new PSM_INFO_NOTIFY_PAPERERROR();
            if (sdk.GetPrinterInformation(handle, ref notify) == PSMERROR.PSMERROR_NO_ERROR)
            {
                // The three notice fields are taken together from one successful read.
                printer.NoticeType = notify.eNotify;
                printer.HagakiNoticeType1 = notify.eHagakiOrientation;
                printer.HagakiNoticeType2 = notify.bHagakiType;
            }

            // ブザー
            var buzzer = new PSM_BUZZERINFO();
            if (sdk.GetPrinterInformation(handle, ref buzzer) == PSMERROR.PSMERROR_NO_ERROR)
            {
                printer.Buzzer = buzzer.Buzzer;
            }

            // スリープ移行時間
            var energySaving = new PSM_ENERGYSAVINGINFO();
            if (sdk.GetPrinterInformation(handle, ref energySaving) == PSMERROR.PSMERROR_NO_ERROR)
            {
                printer.SleepTime = energySaving.SleepTime;
            }
        }

        /// <summary>
        /// Stops listening, closes every printer and saves the last-maintenance dates.
        /// </summary>
        public void Dispose()
        {
            // The handlers are removed before the handles close, so no event is matched against a
            // printer being closed.
            PSMEventReceiver.Instance.OnStateChange -= this.StateChangeHandler;
            PSMEventReceiver.Instance.OnErrOccurred -= this.ErrOccurredHandler;
            foreach (Clipper printer in ClipperList)
            {
                // Only zero handles are skipped; a printer whose open failed still keeps whatever
                // handle the open returned.
                if (printer.Handle != IntPtr.Zero)
                {
                    PSMSDKController.Instance.ClosePrinter(printer.Handle);
                }
            }
            // Saves AppConfig after every printer is closed.
            AppConfig.Instance.Save();
        }

        /// <summary>
        /// Model name, SN, firmware version, status, paper sources and ink levels.
        /// </summary>
        private void ReadPrinterInfo(Clipper printer)
        {
            PSMSDKController sdk = PSMSDKController.Instance;
            IntPtr handle = printer.Handle;

            PSM_INFO_PRINTER info = sdk.GetPrinterInformation<PSM_INFO_PRINTER>(handle);
            printer.ModelName = info.szModelName;
            printer.SN = info.szSerialNo;
            printer.FWVer = sdk.GetPrinterInformation<PSM_INFO_FIRMWAREVERSION>(handle).szFirmwareVersion;
            printer.ST = sdk.GetPrinterInformation<PSM_PRINTERSTATUS>(handle).Status;

            // 用紙名はPACK2の用紙種別が一致する給紙装置の用紙に付ける
            PSM_INFO_PAPER_2 namedPaper = sdk.GetPrinterInformation<PSM_INFO_PACK2>(handle).InfoPaper;
            var sources = sdk.GetPrinterInformation<List<PSM_INFO_PAPERSOURCE>>(handle);
            if (sources != null)
            {
                foreach (PSM_INFO_PAPERSOURCE source in sources)
                {
                    // AddPaperSource returns null for a source this printer type doesn't take;
                    // that source is skipped.
                    MediaInfo paper = printer.AddPaperSource(source.ePaperSource);
                    if (paper == null)
                    {
                        continue;
                    }
                    paper.FirmID = source.nPaperType;
                    paper.Remaining = source.nPaperRemain;
                    paper.Size = source.nPaperSize;
                    paper.Width = source.nPaperWidth;
                    paper.Length = source.nPaperLength;
                    // Only a source whose paper type equals the PACK2 paper type gets that name;
                    // the others keep the name they had.
                    if (namedPaper.PaperType == source.nPaperType)
                    {
                        paper.Name = namedPaper.PaperTypeName;
                    }
                }
                // Raised once after all sources are filled, rather than once per paper.
                printer.OnPropertyChanged("MediaNames");
            }

            // 残量状態: 0は残量なし(2)、10以下はSDKがインク残量少(12201)を知らせる量(1)、それ以外は0
            Func<int, int> remainState = amount => amount == 0 ? 2 : amount <= 10 ? 1 : 0;

            // メンテナンスボックス
            printer.InkMT = sdk.GetPrinterInformation<PSM_INFO_MAINTENANCETANK>(handle).MaintenanceTank;
            // Maps amounts to states: 0 gives 2, 7 gives 1, and 11 gives 0. A negative amount also
            // gives 1.
            printer.InkMTST = remainState(printer.InkMT);

            // インク残量(InkInfoのIDはインクの位置+1)
            int[] remains = sdk.GetPrinterInformation<PSM_INFO_INKCARTRIDGE>(handle).InkRemainingAmount;
            // With no ink data, the method stops here. Ink values and InkInfo statuses keep their
            // old values, but the maintenance tank has already been updated.
            if (remains == null)
            {
                return;
            }
            foreach (InkInfo ink in printer.InkInfos)
            {
                // IDs are 1-based, so ID 1 reads remains[0].
                int remain = remains[ink.ID - 1];
                ink.Status = remainState(remain);
                // The _3_ names share these values, so one case covers both printer types. An ID
                // outside 1–6 gets only ink.Status.
                switch ((MNT_CLEANING_COLOR_POSITION)ink.ID)
                {
                    case MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_Y:
                        printer.InkY = remain;
                        printer.InkYST = ink.Status;
                        break;
                    case MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_LC:
                        printer.InkLC = remain;
                        printer.InkLCST = ink.Status;
                        break;
                    case MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_C:
                        printer.InkC = remain;
                        printer.InkCST = ink.Status;
                        break;
                    case MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_LM:
                        printer.InkLM = remain;
                        printer.InkLMST = ink.Status;
                        break;
                    case MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_BK:
                        printer.InkBK = remain;
                        printer.InkBKST = ink.Status;
                        break;
                    case MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_M:
                        printer.InkM = remain;
                        printer.InkMST = ink.Status;
                        break;
                }
            }
        }

        private void StateChangeHandler(PSM_PRINTER_STATE_CHANGE_INFO info)
        {
            Clipper printer = GetPrinterObj(info.pPrinterHandle);
            if (printer != null)
            {
                // Only the status changes. Events for handles not in the list are ignored.
                printer.ST = info.stNewStatus;
            }
        }

        /// <summary>
        /// Logs the event and files it under the printer's warnings (Error1) or errors (Error2).
        /// </summary>
        private void ErrOccurredHandler(PSM_EVENTINFO info)
        {
            Clipper printer = GetPrinterObj(info.PrinterHandle);
            // An event for an unknown handle is dropped without being logged.
            if (printer == null)
            {
                return;
            }
            // Code, Detail and ToolTip all carry the code's decimal text.
            string code = info.EventCode.ToString();
            var entry = new Information
            {
                ID = info.EventCode,
                Code = code,
                Date = ErrorTableParser.getTime(info.EventTime),
                Name = printer.Name,
                SN = printer.SN,
                Detail = code,
                ToolTip = code
            };
            // Inserting at index 0 keeps the newest entry first. The same Information object goes
            // into both Log and the printer's list.
            Log.Insert(0, entry);
            // ErrorTableParser.IsWarning decides the list: warnings go to Error1, and everything
            // else goes to Error2.
            if (ErrorTableParser.IsWarning(info.EventCode))
            {
                printer.Error1.Insert(0, entry);
            }
            else
            {
                printer.Error2.Insert(0, entry);
            }
        }
    }
}
