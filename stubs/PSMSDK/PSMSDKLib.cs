// Stand-in for the printer's native SDK (MIVOLIX_PSM_SDK.dll) and the printers behind it.
// It is not the real SDK: it has only the calls PSMSDKController makes and simulates printers in
// memory, one state per opened printer name, so the wrapper and the program run without a device.
// Callbacks are raised from worker threads, as a native SDK does; what a callback throws is caught
// there.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using System.Threading.Tasks;

using PSMSDK.PSMSDKWrapper.Define;

namespace PSMSDK.PSMSDKWrapper
{
    internal static class PSMSDKLib
    {
        const string SDK_VERSION = "2.0.6.1";
        const int INK_COUNT = 6;
        const int INK_LOW = 10;
        const int EVENT_INK_LOW = 12201;
        const int EVENT_INK_END = 22202;
        const int PRINT_TIME_MS = 1000;

        /// <summary>
        /// One simulated printer: what its getters report and its setters change.
        /// </summary>
        class Printer
        {
            public string Name;
            public string Serial;
            public string Model = "SL-D Stand-in";
            public string Firmware = "1.00";
            public DateTime Installed = DateTime.Now;
            public PSM_STATUS Status = PSM_STATUS.PSM_STATUS_STANDBY;
            // Indexed by PSM_INK_ID; light magenta is already low.
            public int[] Ink = new int[] { 100, 90, 80, INK_LOW, 70, 60, 0, 0 };
            public int MaintenanceTank = 100;
            public uint TotalPrints;
            public List<PSM_INFO_PAPERSOURCE> Sources = new List<PSM_INFO_PAPERSOURCE>();
            public Dictionary<object, object> Settings = new Dictionary<object, object>();
            public Dictionary<uint, int> Jobs = new Dictionary<uint, int>();
            public Dictionary<uint, PSM_NOTIFYPRINTCOMPLETION_EX> JobCallbacks = new Dictionary<uint, PSM_NOTIFYPRINTCOMPLETION_EX>();
            // Ended jobs that are still printing.
            public HashSet<uint> PrintingJobs = new HashSet<uint>();
            public List<int> PendingEvents = new List<int>();
            public List<PSM_INFO_ERROR> ErrorHistory = new List<PSM_INFO_ERROR>();
            public PSM_NOTIFYEVENT NotifyEvent;
            public PSM_NOTIFYMAINTENANCECOMPLETION NotifyMaintenance;
            public PSM_NOTIFYINITIALIZECOMPLETION NotifyInitialize;
            public PSM_NOTIFYSTATECHANGE NotifyStateChange;
        }

        static readonly object sync = new object();
        static readonly Dictionary<IntPtr, Printer> printers = new Dictionary<IntPtr, Printer>();
        static int lastHandle;
        static uint lastJobID;
        static int lcid;
        static PSM_NOTIFY_PRINTERCHANGED notifyPrinterChanged;

        #region helpers
        /// <summary>
        /// Runs action on the printer behind handle under the lock; an unknown or closed handle
        /// gives PSMERROR_INVALIDPRINTER.
        /// </summary>
        static PSMERROR Use(IntPtr handle, Func<Printer, PSMERROR> action)
        {
            lock (sync)
            {
                Printer printer;
                if (printers.TryGetValue(handle, out printer) == false)
                {
                    return PSMERROR.PSMERROR_INVALIDPRINTER;
                }
                return action(printer);
            }
        }

        static PSMERROR Get<T>(IntPtr handle, ref T info, Func<Printer, T> read)
        {
            T result = default(T);
            PSMERROR err = Use(handle, p => { result = read(p); return PSMERROR.PSMERROR_NO_ERROR; });
            if (err == PSMERROR.PSMERROR_NO_ERROR)
            {
                info = result;
            }
            return err;
        }

        static PSMERROR GetSetting<T>(IntPtr handle, ref T info)
        {
            return Get(handle, ref info, p => (T)p.Settings[typeof(T)]);
        }

        static PSMERROR SetSetting<T>(IntPtr handle, object key, T info)
        {
            return Use(handle, p => { p.Settings[key] = info; return PSMERROR.PSMERROR_NO_ERROR; });
        }

        /// <summary>
        /// Calls a callback from a worker thread and swallows what it throws.
        /// </summary>
        static void Raise(Action callback)
        {
            Task.Run(() =>
            {
                try
                {
                    callback();
                }
                catch (Exception)
                {
                }
            });
        }

        static PSM_INFO_DATE ToDate(DateTime time)
        {
            return new PSM_INFO_DATE() { nYear = time.Year, byMonth = (byte)time.Month, byDay = (byte)time.Day, byHour = (byte)time.Hour, byMinutes = (byte)time.Minute, bySeconds = (byte)time.Second };
        }

        static Printer CreatePrinter(string name, int number)
        {
            Printer p = new Printer() { Name = name, Serial = "SIM" + number.ToString("D6") };
            // The printer warned when its light magenta ran low.
            p.ErrorHistory.Add(new PSM_INFO_ERROR() { szErrorCode = EVENT_INK_LOW.ToString(), stDate = ToDate(p.Installed) });
            p.Sources.Add(new PSM_INFO_PAPERSOURCE() { ePaperSource = PSM_PAPERSOURCE_TYPE.PSM_PAPERSOURCE_ROLL, bPaperRemain = true, nPaperRemain = 500, nPaperType = 0, nPaperSize = 0, nPaperWidth = (int)PSM_PAPERWIDTH.PSM_PAPERWIDTH_6INCH, nPaperLength = 0, Reserve = new byte[32] });
            p.Settings[typeof(PSM_BUZZERINFO)] = new PSM_BUZZERINFO() { Buzzer = PSM_BUZZER.PSM_BUZZER_ON_VOL1 };
            p.Settings[typeof(PSM_ENERGYSAVINGINFO)] = new PSM_ENERGYSAVINGINFO() { SleepTime = 15 };
            p.Settings[typeof(PSM_INFO_FIRSTPRINT)] = new PSM_INFO_FIRSTPRINT() { unStructureSize = (uint)Marshal.SizeOf(typeof(PSM_INFO_FIRSTPRINT)), eFIRSTPRINT = (int)PSM_FIRSTPRINT.PSM_FIRSTPRINT_OFF };
            p.Settings[typeof(PSM_INFO_HEATERCONTROL)] = new PSM_INFO_HEATERCONTROL() { eHeaterControl = (int)PSM_HEATERCONTROL.PSM_AUTO_HEATER_ENABLE };
            p.Settings[typeof(PSM_INFO_PRINTER_LIFE)] = new PSM_INFO_PRINTER_LIFE() { nIsPrinterLifeEnd = PSM_FLAG.PSM_FLAG_NO };
            p.Settings[typeof(PSM_INFO_CENTERINGPRINT)] = new PSM_INFO_CENTERINGPRINT() { unStructureSize = (uint)Marshal.SizeOf(typeof(PSM_INFO_CENTERINGPRINT)), bEnable = true, eCentering = (int)PSM_CENTERING.PSM_CENTERING_OFF };
            p.Settings[typeof(PSM_INFO_NOTIFY_PAPERERROR)] = new PSM_INFO_NOTIFY_PAPERERROR() { unStructureSize = (uint)Marshal.SizeOf(typeof(PSM_INFO_NOTIFY_PAPERERROR)), eNotify = PSM_NOTIFY_TYPE.PSM_NOTIFY_ON, bSize = true, eHagakiOrientation = PSM_NOTIFY_CUSTOM_TYPE.PSM_NOTIFY_CUSTOM_OFF, bHagakiType = false };
            p.Settings[typeof(PSM_PERIODNOZZLECHECKINFO2)] = new PSM_PERIODNOZZLECHECKINFO2() { unStructureSize = (uint)Marshal.SizeOf(typeof(PSM_PERIODNOZZLECHECKINFO2)), eMode = PSM_AUTONOZZLECHECK_MODE_TYPE.PSM_AUTONOZZLECHECK_MODE_STD, eJob = PSM_AUTONOZZLECHECK_JOB_TYPE.PSM_AUTONOZZLECHECK_JOB_AUTO, unImageCheck = 1, eAction = PSM_AUTONOZZLECHECK_ACTION_TYPE.PSM_AUTONOZZLECHECK_ACTION_STOP, unCleaningCount = 1, eComplementary = PSM_AUTONOZZLECHECK_COMPLEMENTARY_TYPE.PSM_AUTONOZZLECHECK_COMPLEMENTARY_NORMAL };
            return p;
        }

        static void SetStatus(Printer p, IntPtr handle, PSM_STATUS status)
        {
            PSM_PRINTER_STATE_CHANGE_INFO info = new PSM_PRINTER_STATE_CHANGE_INFO() { pPrinterHandle = handle, stNewStatus = status, stOldStatus = p.Status, Reserve = new byte[32] };
            p.Status = status;
            PSM_NOTIFYSTATECHANGE callback = p.NotifyStateChange;
            if (callback != null && info.stNewStatus != info.stOldStatus)
            {
                Raise(() => callback(PSM_STATE_CHANGE_OBJECT.PSM_STATE_CHANGE_OBJECT_PRINTER_STATUS, ref info));
            }
        }

        /// <summary>
        /// Records the event in the printer's error history, keeps it pending until ResetEvent and
        /// reports it through the event callback.
        /// </summary>
        static void RaiseEvent(Printer p, IntPtr handle, int code)
        {
            DateTime now = DateTime.Now;
            p.ErrorHistory.Add(new PSM_INFO_ERROR() { szErrorCode = code.ToString(), stDate = ToDate(now) });
            p.PendingEvents.Add(code);
            PSM_EVENTINFO info = new PSM_EVENTINFO() { PrinterHandle = handle, EventCode = code, EventTime = new DateTimeOffset(now).ToUnixTimeSeconds(), Reserve = new byte[32] };
            PSM_NOTIFYEVENT callback = p.NotifyEvent;
            if (callback != null)
            {
                Raise(() => callback(ref info));
            }
        }

        /// <summary>
        /// Takes ink from every colour; one falling to INK_LOW raises the low-ink warning, one
        /// running out raises the ink-end error and puts the printer into error status.
        /// </summary>
        static void UseInk(Printer p, IntPtr handle, int amount)
        {
            for (int i = 0; i < INK_COUNT; i++)
            {
                int before = p.Ink[i];
                p.Ink[i] = Math.Max(0, before - amount);
                if (before > INK_LOW && p.Ink[i] <= INK_LOW && p.Ink[i] > 0)
                {
                    RaiseEvent(p, handle, EVENT_INK_LOW);
                }
                if (before > 0 && p.Ink[i] == 0)
                {
                    RaiseEvent(p, handle, EVENT_INK_END);
                    SetStatus(p, handle, PSM_STATUS.PSM_STATUS_ERROR);
                }
            }
            p.MaintenanceTank = Math.Max(0, p.MaintenanceTank - amount);
        }

        /// <summary>
        /// Feeds sheets from a paper source; a source the printer does not have gives
        /// PSMERROR_PARAMETER.
        /// </summary>
        static PSMERROR UsePaper(Printer p, PSM_PAPERSOURCE_TYPE source, int sheets)
        {
            int index = p.Sources.FindIndex(s => s.ePaperSource == source);
            if (index < 0)
            {
                return PSMERROR.PSMERROR_PARAMETER;
            }
            PSM_INFO_PAPERSOURCE paper = p.Sources[index];
            paper.nPaperRemain = Math.Max(0, paper.nPaperRemain - sheets);
            p.Sources[index] = paper;
            p.TotalPrints += (uint)sheets;
            return PSMERROR.PSMERROR_NO_ERROR;
        }

        /// <summary>
        /// Ends a maintenance run: reports PSM_COMPLETION_OK with the return buffer to the
        /// maintenance-completion callback.
        /// </summary>
        static PSMERROR Complete(Printer p, IntPtr handle, PSM_MAINTENANCEID id, IntPtr ret)
        {
            PSM_MAINTENANCECOMPLETEINFO info = new PSM_MAINTENANCECOMPLETEINFO() { PrinterHandle = handle, MaintenanceID = id, Result = PSM_COMPLETION.PSM_COMPLETION_OK, Return = ret, Reserve = new byte[32] };
            PSM_NOTIFYMAINTENANCECOMPLETION callback = p.NotifyMaintenance;
            if (callback != null)
            {
                Raise(() => callback(ref info));
            }
            return PSMERROR.PSMERROR_NO_ERROR;
        }

        /// <summary>
        /// Prints a maintenance pattern on one sheet of the paper source, then completes the run.
        /// </summary>
        static PSMERROR PrintSheet(IntPtr handle, PSM_MAINTENANCEID id, PSM_PAPERSOURCE_TYPE source, IntPtr ret)
        {
            return Use(handle, p =>
            {
                PSMERROR err = UsePaper(p, source, 1);
                return err == PSMERROR.PSMERROR_NO_ERROR ? Complete(p, handle, id, ret) : err;
            });
        }

        static void NotifyPrinterChanged(PSM_PRINTERCHANGED_TYPE type, string printerName, string serial)
        {
            PSM_PRINTERCHANGEDINFO info = new PSM_PRINTERCHANGEDINFO() { CompleteType = type, CompleteResult = PSM_PRINTERCHANGED_RESULT.PSM_PRINTERCHANGED_COMPLETE_RESULT_SUCCESS, Reserve = new byte[32] };
            info.PrinterInfo = new PSM_PRINTERCHANGEDINFO_PRINTER() { szPrinterName = printerName, szPrinterSerialNo = serial, szPrinterRename = "" };
            PSM_NOTIFY_PRINTERCHANGED callback = notifyPrinterChanged;
            if (callback != null)
            {
                Raise(() => callback(ref info));
            }
        }

        static PSM_INFO_PAPER Paper(Printer p)
        {
            PSM_INFO_PAPERSOURCE roll = p.Sources[0];
            return new PSM_INFO_PAPER() { PaperType = roll.nPaperType, PaperRemaining = roll.nPaperRemain, PaperWidth = roll.nPaperWidth };
        }

        /// <summary>
        /// Fills a PSM_INFO_PACK struct, whose properties only the struct itself may set.
        /// </summary>
        static T Pack<T>(Printer p, object paper)
        {
            object pack = default(T);
            typeof(T).GetProperty("InfoPaper").SetValue(pack, paper);
            typeof(T).GetProperty("InfoInkCartridge").SetValue(pack, new PSM_INFO_INKCARTRIDGE() { InkRemainingAmount = (int[])p.Ink.Clone() });
            typeof(T).GetProperty("InfoMaintenanceTank").SetValue(pack, new PSM_INFO_MAINTENANCETANK() { MaintenanceTank = p.MaintenanceTank });
            return (T)pack;
        }

        static PSM_INFO_CSIC Csic(string name, int remain, DateTime begin)
        {
            return new PSM_INFO_CSIC() { szInkName = name, nRemain = remain, stBeginDate = ToDate(begin), szTCode = "", eCSICType = PSM_CSIC_TYPE.PSM_CSIC_GENUINE, Reserve = new byte[32] };
        }

        static PSM_MAINTENANCE_RETURN_STATUSSHEET StatusSheet(Printer p)
        {
            PSM_INFO_PAPERSOURCE roll = p.Sources[0];
            PSM_INFO_NOTIFY_PAPERERROR notify = (PSM_INFO_NOTIFY_PAPERERROR)p.Settings[typeof(PSM_INFO_NOTIFY_PAPERERROR)];
            PSM_MAINTENANCE_RETURN_STATUSSHEET sheet = new PSM_MAINTENANCE_RETURN_STATUSSHEET();
            sheet.unStructureSize = (uint)Marshal.SizeOf(typeof(PSM_MAINTENANCE_RETURN_STATUSSHEET));
            sheet.stHardWareInfo = new PSM_INFO_HARDWARE() { szDeviceID = "MDL:" + p.Model + ";SN:" + p.Serial + ";", szSerial = p.Serial, stInitialFillDate = ToDate(p.Installed), szHeadID = "", szIPAddress = "", szSubnetMask = "", szGateWayAddress = "", Reserve = new byte[32] };
            sheet.stVersionInfo = new PSM_INFO_VERSION() { szMainFW = p.Firmware, Reserve = new byte[32] };
            sheet.stPrinterSettings = new PSM_INFO_PRINTERSETINGS() { szMediaTypeRoll = "Media " + roll.nPaperType, bRemainSetting = roll.bPaperRemain, szMediaTypeManual = "", szMediaTypeASF = "", Reserve = new byte[32] };
            sheet.stErrorNotify = new PSM_INFO_ERRORNOTIFY() { bPaperSizeErr = notify.bSize, bPaperTypeErr = notify.eNotify != PSM_NOTIFY_TYPE.PSM_NOTIFY_OFF };
            sheet.stTotalPrintsInfo = new PSM_INFO_TOTALPRINTS() { unRollPrints = p.TotalPrints, unPrints = p.TotalPrints, unCuts = p.TotalPrints };
            // The sheet lists the inks in this order; Ink is indexed by PSM_INK_ID.
            string[] names = new string[] { "Black", "Cyan", "Magenta", "Yellow", "Light Cyan", "Light Magenta" };
            PSM_INK_ID[] ids = new PSM_INK_ID[] { PSM_INK_ID.PSM_INK_ID_BLACK, PSM_INK_ID.PSM_INK_ID_CYAN, PSM_INK_ID.PSM_INK_ID_MAGENTA, PSM_INK_ID.PSM_INK_ID_YELLOW, PSM_INK_ID.PSM_INK_ID_LIGHTCYAN, PSM_INK_ID.PSM_INK_ID_LIGHTMAGENTA };
            sheet.stCSICInfo = new PSM_INFO_CSIC[8];
            for (int i = 0; i < sheet.stCSICInfo.Length; i++)
            {
                sheet.stCSICInfo[i] = i < names.Length ? Csic(names[i], p.Ink[(int)ids[i]], p.Installed) : Csic("", 0, DateTime.MinValue);
            }
            sheet.stMaintenanceBox = Csic("Maintenance Box", p.MaintenanceTank, p.Installed);
            sheet.stASFRollerinfo = new PSM_INFO_ASFROLLER();
            sheet.stErrHistory = new PSM_INFO_ERROR[5];
            List<PSM_INFO_ERROR> last = p.ErrorHistory.Skip(Math.Max(0, p.ErrorHistory.Count - 5)).ToList();
            for (int i = 0; i < sheet.stErrHistory.Length; i++)
            {
                sheet.stErrHistory[i] = i < last.Count ? last[i] : new PSM_INFO_ERROR() { szErrorCode = "" };
            }
            sheet.stFatalErrHistory = Enumerable.Repeat(new PSM_INFO_ERROR() { szErrorCode = "" }, 5).ToArray();
            return sheet;
        }

        static PSMERROR BeginJob(IntPtr handle, ref IntPtr job, PSM_NOTIFYPRINTCOMPLETION_EX callback)
        {
            uint id = 0;
            PSMERROR err = Use(handle, p =>
            {
                id = ++lastJobID;
                p.Jobs[id] = 0;
                p.JobCallbacks[id] = callback;
                SetStatus(p, handle, PSM_STATUS.PSM_STATUS_PRINTING);
                return PSMERROR.PSMERROR_NO_ERROR;
            });
            if (err == PSMERROR.PSMERROR_NO_ERROR)
            {
                job = new IntPtr(id);
            }
            return err;
        }

        /// <summary>
        /// Adds copies pages to an open job; a file image must exist.
        /// </summary>
        static PSMERROR AddPage(IntPtr handle, uint jobID, PSM_PRINT_IMAGE_SOURCE source, IntPtr image, int copies)
        {
            return Use(handle, p =>
            {
                if (p.Jobs.ContainsKey(jobID) == false || copies < 1)
                {
                    return PSMERROR.PSMERROR_PARAMETER;
                }
                if (source == PSM_PRINT_IMAGE_SOURCE.PSM_PRINT_IMAGE_SOURCE_FILE && File.Exists(Marshal.PtrToStringAuto(image)) == false)
                {
                    return PSMERROR.PSMERROR_PARAMETER;
                }
                p.Jobs[jobID] += copies;
                return PSMERROR.PSMERROR_NO_ERROR;
            });
        }

        /// <summary>
        /// Ends a job: it stays printing for PRINT_TIME_MS, then uses its paper and reports its
        /// completion. With cancel, an open or printing job is dropped and reported cancelled.
        /// </summary>
        static PSMERROR EndJob(IntPtr handle, uint jobID, bool cancel)
        {
            return Use(handle, p =>
            {
                if (p.Jobs.ContainsKey(jobID) == false || (cancel == false && p.PrintingJobs.Contains(jobID)))
                {
                    return PSMERROR.PSMERROR_PARAMETER;
                }
                if (cancel)
                {
                    FinishJob(p, handle, jobID, true);
                    return PSMERROR.PSMERROR_NO_ERROR;
                }
                p.PrintingJobs.Add(jobID);
                Task.Delay(PRINT_TIME_MS).ContinueWith(t => Use(handle, q =>
                {
                    if (q.Jobs.ContainsKey(jobID))
                    {
                        FinishJob(q, handle, jobID, false);
                    }
                    return PSMERROR.PSMERROR_NO_ERROR;
                }));
                return PSMERROR.PSMERROR_NO_ERROR;
            });
        }

        /// <summary>
        /// Prints (or with cancel drops) the pages of a job and reports the job's completion.
        /// </summary>
        static void FinishJob(Printer p, IntPtr handle, uint jobID, bool cancel)
        {
            int pages = p.Jobs[jobID];
            PSM_NOTIFYPRINTCOMPLETION_EX callback = p.JobCallbacks[jobID];
            p.Jobs.Remove(jobID);
            p.JobCallbacks.Remove(jobID);
            p.PrintingJobs.Remove(jobID);
            if (cancel == false)
            {
                UsePaper(p, PSM_PAPERSOURCE_TYPE.PSM_PAPERSOURCE_ROLL, pages);
            }
            if (p.Jobs.Count == 0 && p.Status == PSM_STATUS.PSM_STATUS_PRINTING)
            {
                SetStatus(p, handle, PSM_STATUS.PSM_STATUS_STANDBY);
            }
            PSM_PRINTCOMPLETIONINFO_EX info = new PSM_PRINTCOMPLETIONINFO_EX() { pPrinterHandle = handle, nJobID = jobID, nPageID = (uint)pages, eCompleteObject = PSM_PRINT_COMPLETE_OBJECT.PSM_PRINT_COMPLETE_OBJECT_JOB, Reserve = new byte[32] };
            info.eCompleteResult = cancel ? PSM_PRINT_COMPLETE_RESULT.PSM_PRINT_COMPLETE_RESULT_CANCEL : PSM_PRINT_COMPLETE_RESULT.PSM_PRINT_COMPLETE_RESULT_SUCCESS;
            info.stPrintProgress = new PSMRational() { nNumerator = cancel ? 0 : pages, nDenominator = pages };
            if (callback != null)
            {
                Raise(() => callback(ref info));
            }
        }
        #endregion

        #region instance
        public static PSMERROR PSM_GetSDKVersion(ref PSM_SDKVERSIONINFO info)
        {
            info.SDKVersionInfo = SDK_VERSION;
            return PSMERROR.PSMERROR_NO_ERROR;
        }

        public static PSMERROR PSM_InitInstance()
        {
            return PSMERROR.PSMERROR_NO_ERROR;
        }

        public static PSMERROR PSM_InitInstanceEx(ref PSM_SDKINSTANCEINFO info)
        {
            notifyPrinterChanged = info.pNotifyPrinterChanged;
            return PSMERROR.PSMERROR_NO_ERROR;
        }

        public static PSMERROR PSM_ExitInstance()
        {
            lock (sync)
            {
                printers.Clear();
            }
            notifyPrinterChanged = null;
            return PSMERROR.PSMERROR_NO_ERROR;
        }

        public static PSMERROR PSM_SetSystemLcid(PSM_SYSINFO_ID id, ref PSM_SYSINFO_LANGUAGE param)
        {
            lcid = param.lcid;
            return PSMERROR.PSMERROR_NO_ERROR;
        }

        /// <summary>
        /// Writes a short log of the SDK and its open printers to SavePATH, as a zip holding one
        /// text file when PSM_LOG_ZIP is set. Refused with PSMERROR_EXIST_JOBS while a job is open.
        /// </summary>
        public static PSMERROR PSM_GetSystemLog(PSM_SYSINFO_ID id, ref PSM_SYSINFO_LOG info, IntPtr reserved)
        {
            if (String.IsNullOrEmpty(info.SavePATH))
            {
                return PSMERROR.PSMERROR_PARAMETER;
            }
            StringBuilder log = new StringBuilder();
            lock (sync)
            {
                if (printers.Values.Any(p => p.Jobs.Count > 0))
                {
                    return PSMERROR.PSMERROR_EXIST_JOBS;
                }
                log.AppendLine(DateTime.Now.ToString("s") + " SDK " + SDK_VERSION + " LCID " + lcid);
                foreach (Printer p in printers.Values)
                {
                    log.AppendLine(p.Name + " " + p.Model + " " + p.Serial + " FW " + p.Firmware + " " + p.Status + " prints " + p.TotalPrints);
                    foreach (PSM_INFO_ERROR error in p.ErrorHistory)
                    {
                        log.AppendLine("  event " + error.szErrorCode);
                    }
                }
            }
            try
            {
                using (FileStream file = new FileStream(info.SavePATH, FileMode.Create))
                {
                    if ((info.LogTypeBits & (uint)PSM_LOG_BITS.PSM_LOG_ZIP) == 0)
                    {
                        byte[] text = Encoding.UTF8.GetBytes(log.ToString());
                        file.Write(text, 0, text.Length);
                        return PSMERROR.PSMERROR_NO_ERROR;
                    }
                    using (ZipArchive zip = new ZipArchive(file, ZipArchiveMode.Create))
                    using (StreamWriter writer = new StreamWriter(zip.CreateEntry("PSMSDK.log").Open()))
                    {
                        writer.Write(log.ToString());
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return PSMERROR.PSMERROR_PARAMETER;
            }
            return PSMERROR.PSMERROR_NO_ERROR;
        }
        #endregion

        #region printer
        public static PSMERROR PSM_RegisterPrinter(uint count, PSM_REGISTEREDPRINTER[] registered, string baseName, PSM_REGISTERPRINTER_TYPE type, IntPtr reserved)
        {
            if (registered == null || count > registered.Length)
            {
                return PSMERROR.PSMERROR_PARAMETER;
            }
            for (int i = 0; i < count; i++)
            {
                NotifyPrinterChanged(PSM_PRINTERCHANGED_TYPE.PSM_PRINTERCHANGED_COMPLETE_REGISTER, String.IsNullOrEmpty(registered[i].szPrinterName) ? baseName : registered[i].szPrinterName, registered[i].szSerialNo);
            }
            return PSMERROR.PSMERROR_NO_ERROR;
        }

        public static PSMERROR PSM_UnregisterPrinter(uint count, PSM_REGISTEREDPRINTER[] registered, IntPtr reserved)
        {
            if (registered == null || count > registered.Length)
            {
                return PSMERROR.PSMERROR_PARAMETER;
            }
            for (int i = 0; i < count; i++)
            {
                NotifyPrinterChanged(PSM_PRINTERCHANGED_TYPE.PSM_PRINTERCHANGED_COMPLETE_UNREGISTER, registered[i].szPrinterName, registered[i].szSerialNo);
            }
            return PSMERROR.PSMERROR_NO_ERROR;
        }

        public static PSMERROR PSM_RenamePrinter(string oldName, string newName, IntPtr reserved)
        {
            if (String.IsNullOrEmpty(oldName) || String.IsNullOrEmpty(newName))
            {
                return PSMERROR.PSMERROR_PARAMETER;
            }
            lock (sync)
            {
                foreach (Printer p in printers.Values.Where(p => p.Name == oldName))
                {
                    p.Name = newName;
                }
            }
            NotifyPrinterChanged(PSM_PRINTERCHANGED_TYPE.PSM_PRINTERCHANGED_COMPLETE_RENAME, newName, "");
            return PSMERROR.PSMERROR_NO_ERROR;
        }

        public static PSMERROR PSM_ReplacePrinter(string printerName, string serialNumber, IntPtr reserved)
        {
            if (String.IsNullOrEmpty(printerName) || String.IsNullOrEmpty(serialNumber))
            {
                return PSMERROR.PSMERROR_PARAMETER;
            }
            lock (sync)
            {
                foreach (Printer p in printers.Values.Where(p => p.Name == printerName))
                {
                    p.Serial = serialNumber;
                }
            }
            NotifyPrinterChanged(PSM_PRINTERCHANGED_TYPE.PSM_PRINTERCHANGED_COMPLETE_REPLACE, printerName, serialNumber);
            return PSMERROR.PSMERROR_NO_ERROR;
        }

        public static PSMERROR PSM_OpenPrinter(string printerName, ref IntPtr handle, PSM_NOTIFYEVENT notifyEvent, PSM_NOTIFYPRINTCOMPLETION notifyPrint, PSM_NOTIFYMAINTENANCECOMPLETION notifyMaintenance, PSM_NOTIFYINITIALIZECOMPLETION notifyInitialize)
        {
            return PSM_OpenPrinterEx(printerName, ref handle, notifyEvent, notifyPrint, notifyMaintenance, notifyInitialize, null, 0);
        }

        /// <summary>
        /// A name that is already open gets its handle back with the new callbacks.
        /// </summary>
        public static PSMERROR PSM_OpenPrinterEx(string printerName, ref IntPtr handle, PSM_NOTIFYEVENT notifyEvent, PSM_NOTIFYPRINTCOMPLETION notifyPrint, PSM_NOTIFYMAINTENANCECOMPLETION notifyMaintenance, PSM_NOTIFYINITIALIZECOMPLETION notifyInitialize, PSM_NOTIFYSTATECHANGE notifyStateChange, UInt32 pollingBits)
        {
            if (String.IsNullOrEmpty(printerName))
            {
                return PSMERROR.PSMERROR_PARAMETER;
            }
            lock (sync)
            {
                KeyValuePair<IntPtr, Printer> open = printers.FirstOrDefault(x => x.Value.Name == printerName);
                Printer p = open.Value;
                if (p == null)
                {
                    lastHandle++;
                    p = CreatePrinter(printerName, lastHandle);
                    open = new KeyValuePair<IntPtr, Printer>(new IntPtr(lastHandle), p);
                    printers.Add(open.Key, p);
                }
                p.NotifyEvent = notifyEvent;
                p.NotifyMaintenance = notifyMaintenance;
                p.NotifyInitialize = notifyInitialize;
                p.NotifyStateChange = notifyStateChange;
                handle = open.Key;
            }
            return PSMERROR.PSMERROR_NO_ERROR;
        }

        public static PSMERROR PSM_ClosePrinter(IntPtr handle)
        {
            lock (sync)
            {
                return printers.Remove(handle) ? PSMERROR.PSMERROR_NO_ERROR : PSMERROR.PSMERROR_INVALIDPRINTER;
            }
        }

        public static PSMERROR PSM_InitializePrinter(IntPtr handle, PSM_INITIALIZE_FLAG flag)
        {
            return Use(handle, p =>
            {
                PSM_INITIALIZECOMPLETEINFO info = new PSM_INITIALIZECOMPLETEINFO() { PrinterHandle = handle, InitializeFlag = (uint)flag, Result = PSM_COMPLETION.PSM_COMPLETION_OK, Reserve = new byte[32] };
                PSM_NOTIFYINITIALIZECOMPLETION callback = p.NotifyInitialize;
                if (callback != null)
                {
                    Raise(() => callback(ref info));
                }
                return PSMERROR.PSMERROR_NO_ERROR;
            });
        }

        /// <summary>
        /// Clears a pending event; a code that is not pending gives PSMERROR_PARAMETER. Clearing
        /// the last ink-end event while every ink is left brings the printer back to standby.
        /// </summary>
        public static PSMERROR PSM_ResetEvent(IntPtr handle, int eventCode)
        {
            return Use(handle, p =>
            {
                if (p.PendingEvents.Remove(eventCode) == false)
                {
                    return PSMERROR.PSMERROR_PARAMETER;
                }
                if (p.Status == PSM_STATUS.PSM_STATUS_ERROR && p.PendingEvents.Contains(EVENT_INK_END) == false)
                {
                    SetStatus(p, handle, PSM_STATUS.PSM_STATUS_STANDBY);
                }
                return PSMERROR.PSMERROR_NO_ERROR;
            });
        }

        public static PSMERROR PSM_ResetEventEx(IntPtr handle, int eventCode, PSM_REPLY_BUTTON button)
        {
            return PSM_ResetEvent(handle, eventCode);
        }
        #endregion

        #region getters
        public static PSMERROR PSM_GetPrinterInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_INFO_PRINTER info)
        {
            return Get(handle, ref info, p => new PSM_INFO_PRINTER() { szModelName = p.Model, szSerialNo = p.Serial, Reserve = new byte[32] });
        }

        public static PSMERROR PSM_GetFirmwareVesion(IntPtr handle, PSM_INFO_ID id, ref PSM_INFO_FIRMWAREVERSION info)
        {
            return Get(handle, ref info, p => new PSM_INFO_FIRMWAREVERSION() { szFirmwareVersion = p.Firmware });
        }

        public static PSMERROR PSM_GetPrinterStatus(IntPtr handle, ref PSM_PRINTERSTATUS info)
        {
            return Get(handle, ref info, p => new PSM_PRINTERSTATUS() { Status = p.Status });
        }

        public static PSMERROR PSM_GetPaperInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_INFO_PAPER info)
        {
            return Get(handle, ref info, p => Paper(p));
        }

        public static PSMERROR PSM_GetInkCartridgeInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_INFO_INKCARTRIDGE info)
        {
            return Get(handle, ref info, p => new PSM_INFO_INKCARTRIDGE() { InkRemainingAmount = (int[])p.Ink.Clone() });
        }

        public static PSMERROR PSM_GetMaintenanceTankInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_INFO_MAINTENANCETANK info)
        {
            return Get(handle, ref info, p => new PSM_INFO_MAINTENANCETANK() { MaintenanceTank = p.MaintenanceTank });
        }

        public static PSMERROR PSM_GetTotalNumberPrintInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_INFO_TOTALNUMBERPRINT info)
        {
            return Get(handle, ref info, p => new PSM_INFO_TOTALNUMBERPRINT() { TotalNumberPrint = p.TotalPrints });
        }

        public static PSMERROR PSM_GetPrinterLifeInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_INFO_PRINTER_LIFE info)
        {
            return GetSetting(handle, ref info);
        }

        public static PSMERROR PSM_GetPack1Information(IntPtr handle, PSM_INFO_ID id, ref PSM_INFO_PACK1 info)
        {
            return Get(handle, ref info, p => Pack<PSM_INFO_PACK1>(p, Paper(p)));
        }

        public static PSMERROR PSM_GetPack2Information(IntPtr handle, PSM_INFO_ID id, ref PSM_INFO_PACK2 info)
        {
            return Get(handle, ref info, p =>
            {
                PSM_INFO_PAPER paper = Paper(p);
                return Pack<PSM_INFO_PACK2>(p, new PSM_INFO_PAPER_2() { PaperType = paper.PaperType, PaperRemaining = paper.PaperRemaining, PaperWidth = paper.PaperWidth, PaperTypeName = "Media " + paper.PaperType, Reserve = new byte[20] });
            });
        }

        public static PSMERROR PSM_GetBuzzerInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_BUZZERINFO info)
        {
            return GetSetting(handle, ref info);
        }

        public static PSMERROR PSM_GetEnergySavingInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_ENERGYSAVINGINFO info)
        {
            return GetSetting(handle, ref info);
        }

        public static PSMERROR PSM_GetFirstPrintInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_INFO_FIRSTPRINT info)
        {
            return GetSetting(handle, ref info);
        }

        public static PSMERROR PSM_GetNotifyInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_INFO_NOTIFY_PAPERERROR info)
        {
            return GetSetting(handle, ref info);
        }

        public static PSMERROR PSM_GetPeriodNozzleCheckInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_PERIODNOZZLECHECKINFO2 info)
        {
            return GetSetting(handle, ref info);
        }

        public static PSMERROR PSM_GetHeaterControl(IntPtr handle, PSM_INFO_ID id, ref PSM_INFO_HEATERCONTROL info)
        {
            return GetSetting(handle, ref info);
        }

        public static PSMERROR PSM_GetCenteringPrint(IntPtr handle, PSM_INFO_ID id, ref PSM_INFO_CENTERINGPRINT info)
        {
            return GetSetting(handle, ref info);
        }

        public static PSMERROR PSM_GetPrintingInformation(IntPtr handle, ref PSM_PRINTING_INFO info)
        {
            return Get(handle, ref info, p => new PSM_PRINTING_INFO() { pPrinterHandle = handle, nSDKTotal = p.Jobs.Count, nInSpooler = 0, Reserve = new byte[32] });
        }

        /// <summary>
        /// Keeps the media index of the request; an entry never set comes back zeroed.
        /// </summary>
        public static PSMERROR PSM_GetMediaTableInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_MEDIA_TABLE_REQUEST info)
        {
            byte index = info.nMediaIndex;
            return Get(handle, ref info, p =>
            {
                object entry;
                return p.Settings.TryGetValue(Tuple.Create(id, index), out entry) ? (PSM_MEDIA_TABLE_REQUEST)entry : new PSM_MEDIA_TABLE_REQUEST() { nMediaIndex = index };
            });
        }

        /// <summary>
        /// Two-call size query: with no buffer (or one too small) only the byte count needed is
        /// set; a too-small buffer also gives PSMERROR_PARAMETER.
        /// </summary>
        public static PSMERROR PSM_GetPaperSources(IntPtr handle, PSM_INFO_ID id, PSM_INFO_PAPERSOURCE[] sources, uint cbBuf, ref IntPtr pcbNeeded)
        {
            IntPtr needed = IntPtr.Zero;
            PSMERROR err = Use(handle, p =>
            {
                needed = new IntPtr(p.Sources.Count * Marshal.SizeOf(typeof(PSM_INFO_PAPERSOURCE)));
                if (sources == null && cbBuf == 0)
                {
                    return PSMERROR.PSMERROR_NO_ERROR;
                }
                if (sources == null || cbBuf < (uint)needed || sources.Length < p.Sources.Count)
                {
                    return PSMERROR.PSMERROR_PARAMETER;
                }
                p.Sources.CopyTo(sources);
                return PSMERROR.PSMERROR_NO_ERROR;
            });
            if (err != PSMERROR.PSMERROR_INVALIDPRINTER)
            {
                pcbNeeded = needed;
            }
            return err;
        }
        #endregion

        #region setters
        public static PSMERROR PSM_SetBuzzerInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_BUZZERINFO info)
        {
            return SetSetting(handle, typeof(PSM_BUZZERINFO), info);
        }

        public static PSMERROR PSM_SetEnergySavingInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_ENERGYSAVINGINFO info)
        {
            if (info.SleepTime < 0)
            {
                return PSMERROR.PSMERROR_PARAMETER;
            }
            return SetSetting(handle, typeof(PSM_ENERGYSAVINGINFO), info);
        }

        /// <summary>
        /// The older on/off setting switches the mode of the stored PSM_PERIODNOZZLECHECKINFO2.
        /// </summary>
        public static PSMERROR PSM_SetPeriodNozzleCheckInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_PERIODNOZZLECHECKINFO info)
        {
            bool on = info.PeriodNozzleCheck == (int)PSM_PERIODICNOZZLECHECK.PSM_NOZZLECHECK_ON;
            return Use(handle, p =>
            {
                PSM_PERIODNOZZLECHECKINFO2 current = (PSM_PERIODNOZZLECHECKINFO2)p.Settings[typeof(PSM_PERIODNOZZLECHECKINFO2)];
                current.eMode = on ? PSM_AUTONOZZLECHECK_MODE_TYPE.PSM_AUTONOZZLECHECK_MODE_STD : PSM_AUTONOZZLECHECK_MODE_TYPE.PSM_AUTONOZZLECHECK_MODE_OFF;
                p.Settings[typeof(PSM_PERIODNOZZLECHECKINFO2)] = current;
                return PSMERROR.PSMERROR_NO_ERROR;
            });
        }

        public static PSMERROR PSM_SetPeriodNozzleCheckInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_PERIODNOZZLECHECKINFO2 info)
        {
            return SetSetting(handle, typeof(PSM_PERIODNOZZLECHECKINFO2), info);
        }

        public static PSMERROR PSM_SetGapInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_GAPINFO info)
        {
            return SetSetting(handle, typeof(PSM_GAPINFO), info);
        }

        public static PSMERROR PSM_SetPaperFeedInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_PFINFO info)
        {
            return SetSetting(handle, typeof(PSM_PFINFO), info);
        }

        /// <summary>
        /// Sets type, remaining count and width of the loaded roll.
        /// </summary>
        public static PSMERROR PSM_SetPaperInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_INFO_PAPER info)
        {
            PSM_INFO_PAPER paper = info;
            return Use(handle, p =>
            {
                PSM_INFO_PAPERSOURCE roll = p.Sources[0];
                roll.nPaperType = paper.PaperType;
                roll.nPaperRemain = paper.PaperRemaining;
                roll.nPaperWidth = paper.PaperWidth;
                p.Sources[0] = roll;
                return PSMERROR.PSMERROR_NO_ERROR;
            });
        }

        public static PSMERROR PSM_SetPrinterInformationHeater(IntPtr handle, PSM_INFO_ID id, ref PSM_INFO_HEATER info)
        {
            return SetSetting(handle, typeof(PSM_INFO_HEATER), info);
        }

        public static PSMERROR PSM_SetFirstPrintInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_INFO_FIRSTPRINT info)
        {
            return SetSetting(handle, typeof(PSM_INFO_FIRSTPRINT), info);
        }

        /// <summary>
        /// Switches remaining-paper counting for one source; a source the printer lacks gives
        /// PSMERROR_PARAMETER.
        /// </summary>
        public static PSMERROR PSM_SetPaperRemainManagement(IntPtr handle, PSM_INFO_ID id, ref PSM_INFO_PAPERREMAIN_MANAGEMENT info)
        {
            PSM_INFO_PAPERREMAIN_MANAGEMENT setting = info;
            return Use(handle, p =>
            {
                int index = p.Sources.FindIndex(s => s.ePaperSource == setting.ePaperSource);
                if (index < 0)
                {
                    return PSMERROR.PSMERROR_PARAMETER;
                }
                PSM_INFO_PAPERSOURCE source = p.Sources[index];
                source.bPaperRemain = setting.bEnable;
                p.Sources[index] = source;
                return PSMERROR.PSMERROR_NO_ERROR;
            });
        }

        public static PSMERROR PSM_SetMediaTableInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_MEDIA_TABLE_REQUEST info)
        {
            return SetSetting(handle, Tuple.Create(id, info.nMediaIndex), info);
        }

        public static PSMERROR PSM_SetNotifyInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_INFO_NOTIFY_PAPERERROR info)
        {
            return SetSetting(handle, typeof(PSM_INFO_NOTIFY_PAPERERROR), info);
        }

        public static PSMERROR PSM_SetHeaterControl(IntPtr handle, PSM_INFO_ID id, ref PSM_INFO_HEATERCONTROL info)
        {
            return SetSetting(handle, typeof(PSM_INFO_HEATERCONTROL), info);
        }

        public static PSMERROR PSM_SetCenteringPrint(IntPtr handle, PSM_INFO_ID id, ref PSM_INFO_CENTERINGPRINT info)
        {
            return SetSetting(handle, typeof(PSM_INFO_CENTERINGPRINT), info);
        }

        public static PSMERROR PSM_SetUserAdjustInformation(IntPtr handle, PSM_INFO_ID id, ref PSM_INFO_USERADJUST info)
        {
            return SetSetting(handle, Tuple.Create(id, info.nPaperType), info);
        }
        #endregion

        #region maintenance
        /// <summary>
        /// A cleaning uses ink from every colour and fills the maintenance box, a power cleaning
        /// more than a normal one.
        /// </summary>
        public static PSMERROR PSM_PerformCleaning(IntPtr handle, PSM_MAINTENANCEID id, ref PSM_MAINTENANCE_CLEANING info, IntPtr ret)
        {
            int amount = info.CleaningType == PSM_CLEANING.PSM_MAINTENANCE_TYPE_POWERCLEANING ? 8 : 3;
            return Use(handle, p =>
            {
                UseInk(p, handle, amount);
                return Complete(p, handle, id, ret);
            });
        }

        /// <summary>
        /// Checks the nozzles, cleans a little ink through and writes a good head result into
        /// the return buffer.
        /// </summary>
        public static PSMERROR PSM_PerformAutoCleaning(IntPtr handle, PSM_MAINTENANCEID id, ref PSM_MAINTENANCE_AUTOCLEANING info, IntPtr ret)
        {
            return Use(handle, p =>
            {
                UseInk(p, handle, 1);
                if (ret != IntPtr.Zero)
                {
                    Marshal.StructureToPtr(new PSM_MAINTENANCE_RETURN_AUTONOZZLECHECK() { Head = PSM_NOZZLECHECK.PSM_NOZZLECHECK_OK }, ret, true);
                }
                return Complete(p, handle, id, ret);
            });
        }

        /// <summary>
        /// Prints the check pattern on one sheet of the given paper source.
        /// </summary>
        public static PSMERROR PSM_PerformNozzleCheck(IntPtr handle, PSM_MAINTENANCEID id, ref PSM_MAINTENANCE_NOZZLECHECK info, IntPtr ret)
        {
            return PrintSheet(handle, id, info.ePaperSource, ret);
        }

        /// <summary>
        /// Writes the printer's status sheet into the buffer the caller gives.
        /// </summary>
        public static PSMERROR PSM_PerformStatusSheet(IntPtr handle, PSM_MAINTENANCEID id, IntPtr reserved, IntPtr ret)
        {
            if (ret == IntPtr.Zero)
            {
                return PSMERROR.PSMERROR_PARAMETER;
            }
            return Use(handle, p =>
            {
                Marshal.StructureToPtr(StatusSheet(p), ret, true);
                return Complete(p, handle, id, ret);
            });
        }

        /// <summary>
        /// Prints the gap or paper-feed adjustment pattern on one sheet.
        /// </summary>
        public static PSMERROR PSM_PerformPrinterAdjust(IntPtr handle, PSM_MAINTENANCEID id, ref PSM_MAINTENANCE_PRINTERADJUST info, IntPtr ret)
        {
            return PrintSheet(handle, id, info.ePaperSource, ret);
        }

        public static PSMERROR PSM_PerformMaintenance(IntPtr handle, PSM_MAINTENANCEID id, IntPtr param, IntPtr ret)
        {
            return Use(handle, p => Complete(p, handle, id, ret));
        }

        public static PSMERROR PSM_PerformMaintenanceFirmUpdateWithFile(IntPtr handle, PSM_MAINTENANCEID id, ref PSM_MAINTENANCE_FIRMWAREUPDATE_FILE info, IntPtr reserved)
        {
            if (File.Exists(info.szFilePath) == false)
            {
                return PSMERROR.PSMERROR_PARAMETER;
            }
            return Use(handle, p => Complete(p, handle, id, IntPtr.Zero));
        }
        #endregion

        #region print
        public static PSMERROR PSM_PreparePrint(IntPtr handle)
        {
            return Use(handle, p => PSMERROR.PSMERROR_NO_ERROR);
        }

        public static PSMERROR PSM_BeginJob(IntPtr handle, IntPtr printSettings, ref IntPtr job, PSM_NOTIFYPRINTCOMPLETION_EX notifyComplete, IntPtr notifyPrintComplete, IntPtr notifyFinish)
        {
            return BeginJob(handle, ref job, notifyComplete);
        }

        public static PSMERROR PSM_BeginJobEx(IntPtr handle, ref PSM_PRINTSETTING_JOB printSettings, ref IntPtr job, PSM_NOTIFYPRINTCOMPLETION_EX notifyComplete, ref PSM_PRINTSETTING_JOB_EX printSettingsEx)
        {
            return BeginJob(handle, ref job, notifyComplete);
        }

        public static PSMERROR PSM_PrintRequest(IntPtr handle, uint jobID, PSM_PRINT_IMAGE_SOURCE source, IntPtr image, IntPtr reserved, int copies, ref IntPtr param, IntPtr reserved2, bool stm, PSM_OPTIONAL_PRINT_DRAW draw, IntPtr optional)
        {
            return AddPage(handle, jobID, source, image, copies);
        }

        public static PSMERROR PSM_PrintRequestRect(IntPtr handle, uint jobID, PSM_PRINT_IMAGE_SOURCE source, IntPtr image, ref PSMRect rect, int copies, ref IntPtr param, IntPtr reserved, bool stm, PSM_OPTIONAL_PRINT_DRAW draw, IntPtr optional)
        {
            return AddPage(handle, jobID, source, image, copies);
        }

        public static PSMERROR PSM_PrintRequest_forStream(IntPtr handle, uint jobID, PSM_PRINT_IMAGE_SOURCE source, IStream image, IntPtr reserved, int copies, ref IntPtr param, IntPtr reserved2, bool stm, PSM_OPTIONAL_PRINT_DRAW draw, IntPtr optional)
        {
            return AddPage(handle, jobID, source, IntPtr.Zero, image == null ? 0 : copies);
        }

        public static PSMERROR PSM_PrintRequestRect_forStream(IntPtr handle, uint jobID, PSM_PRINT_IMAGE_SOURCE source, IStream image, ref PSMRect rect, int copies, ref IntPtr param, IntPtr reserved, bool stm, PSM_OPTIONAL_PRINT_DRAW draw, IntPtr optional)
        {
            return AddPage(handle, jobID, source, IntPtr.Zero, image == null ? 0 : copies);
        }

        public static PSMERROR PSM_PrintRequestEx(IntPtr handle, uint jobID, PSM_PRINT_IMAGE_SOURCE source, IntPtr image, IntPtr reserved, int option, int copies, ref IntPtr param, ref PSM_PRINTSETTING_PAGE page)
        {
            return AddPage(handle, jobID, source, image, copies);
        }

        public static PSMERROR PSM_PrintRequestEx_forStream(IntPtr handle, uint jobID, PSM_PRINT_IMAGE_SOURCE source, IStream image, IntPtr reserved, int option, int copies, ref IntPtr param, ref PSM_PRINTSETTING_PAGE page)
        {
            return AddPage(handle, jobID, source, IntPtr.Zero, image == null ? 0 : copies);
        }

        public static PSMERROR PSM_PrintRequestExRect_forStream(IntPtr handle, uint jobID, PSM_PRINT_IMAGE_SOURCE source, IStream image, ref PSMRect rect, int option, int copies, ref IntPtr param, ref PSM_PRINTSETTING_PAGE page)
        {
            return AddPage(handle, jobID, source, IntPtr.Zero, image == null ? 0 : copies);
        }

        public static PSMERROR PSM_EndJob(IntPtr handle, uint jobID)
        {
            return EndJob(handle, jobID, false);
        }

        public static PSMERROR PSM_EndJobEx(IntPtr handle, uint jobID, IntPtr reserved)
        {
            return EndJob(handle, jobID, false);
        }

        public static PSMERROR PSM_CancelJob(IntPtr handle, uint jobID)
        {
            return EndJob(handle, jobID, true);
        }
        #endregion
    }
}
