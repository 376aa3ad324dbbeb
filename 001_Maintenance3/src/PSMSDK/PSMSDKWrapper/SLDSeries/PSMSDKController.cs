/*
 * Wraps a native printer SDK behind one lazily created controller. Construction builds the
 * callback delegates, keeps them alive with GC handles, allocates two unmanaged result buffers,
 * reads the SDK version and initializes the SDK; the finalizer releases all of it. Callers open a
 * printer to get a handle, then pass that handle to the information getters and setters, print
 * jobs, maintenance, firmware update and event reset, each of which forwards to a PSMSDKLib
 * function and returns its PSMERROR. When the version read at construction equals D700SDKVERSION,
 * initialization takes the plain entry point and several printer-registry and language calls
 * return PSMERROR_PARAMETER without reaching the SDK.
 */
using PSMSDK.PSMSDKWrapper;
using PSMSDK.PSMSDKWrapper.Define;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

using System.Runtime.InteropServices.ComTypes;


namespace PSMSDK.PSMSDKWrapper.SLDSeries
{
    /// <summary>
    /// Singleton: the constructor is private and Instance is the only way to get an object. Every
    /// other member assumes the constructor has already created the callbacks and buffers, and that
    /// SDKVersion holds the version it read.
    /// </summary>
    public class PSMSDKController
    {
        /// <summary>
        /// Compared by String.Compare against SDKVersion in the constructor and in RegistPrinter,
        /// UnRegistPrinter, RenamePrinter, ReplacePrinter and SetSystemLang. Only an exact match
        /// selects the restricted path; any other non-empty version, including the one sent in
        /// PSM_SDKINSTANCEINFO, takes the full path.
        /// </summary>
        public const string D700SDKVERSION = "2.0.3.0";

        /// <summary>
        /// True only after PSM_InitInstance or PSM_InitInstanceEx returned PSMERROR_NO_ERROR in the
        /// constructor. The finalizer calls PSM_ExitInstance only when it is true. Callers must
        /// check it, because a controller is returned even when loading failed.
        /// </summary>
        public bool PSMSDKloaded { get; set; } = false;

        /// <summary>
        /// Static and shared by every version check. The constructor fills it from GetSDKVersion,
        /// which gives an empty string when the SDK reports an error. It stays null if construction
        /// threw before that assignment.
        /// </summary>
        public static string SDKVersion { get; set; }

        private static PSMSDKController _Instance = null;
        /// <summary>
        /// Created on the first read and reused afterwards. Because the constructor initializes the
        /// SDK, the first read of Instance is the moment the native SDK is loaded and PSMSDKloaded
        /// is decided. The finalizer sets _Instance back to null, so a later read builds and
        /// initializes a fresh controller.
        /// </summary>
        public static PSMSDKController Instance { get { if (_Instance == null) { _Instance = new PSMSDKController(); } return _Instance; } }

        #region CallbackObject
        /// <summary>
        /// Static delegate slots, one per SDK callback type. Each forwards to the method of the
        /// same name on PSMEventReceiver.Instance, so notifications from the SDK reach that
        /// receiver and not this controller.
        /// </summary>
        static PSM_NOTIFYEVENT NotifyEvent { get; set; }
        static PSM_NOTIFYPRINTCOMPLETION NotifyPrintComplete { get; set; }
        static PSM_NOTIFYMAINTENANCECOMPLETION NotifyMaintenanceComplete { get; set; }
        static PSM_NOTIFYINITIALIZECOMPLETION NotifyInitializeComplete { get; set; }
        static PSM_NOTIFYPRINTCOMPLETION_EX NotifyPrintCompleteEx { get; set; }
        static PSM_OPTIONAL_PRINT_DRAW NotifyPrintDraw { get; set; }
        static PSM_NOTIFY_PRINTERCHANGED NotifyPrinterChange { get; set; }
        static PSM_NOTIFYSTATECHANGE NotifyStateChange { get; set; }

        /// <summary>
        /// Order matters: the delegates must exist before AllocHandle takes GC handles on them and
        /// reserves the result buffers. The constructor calls this outside its try block, so an
        /// exception here escapes construction and the Instance getter.
        /// </summary>
        void CreateCallbackObject()
        {
            //create instance
            NotifyEvent = new PSM_NOTIFYEVENT(PSMEventReceiver.Instance.NotifyEvent);
            NotifyPrintComplete = new PSM_NOTIFYPRINTCOMPLETION(PSMEventReceiver.Instance.NotifyPrintComplete);
            NotifyMaintenanceComplete = new PSM_NOTIFYMAINTENANCECOMPLETION(PSMEventReceiver.Instance.NotifyMaintenanceComplete);
            NotifyInitializeComplete = new PSM_NOTIFYINITIALIZECOMPLETION(PSMEventReceiver.Instance.NotifyInitializeComplete);
            NotifyPrintCompleteEx = new PSM_NOTIFYPRINTCOMPLETION_EX(PSMEventReceiver.Instance.NotifyPrintCompleteEx);
            NotifyPrintDraw = new PSM_OPTIONAL_PRINT_DRAW(PSMEventReceiver.Instance.NotifyPrintDraw);
            NotifyPrinterChange = new PSM_NOTIFY_PRINTERCHANGED(PSMEventReceiver.Instance.NotifyPrinterChange);
            NotifyStateChange = new PSM_NOTIFYSTATECHANGE(PSMEventReceiver.Instance.NotifyStateChange);

            //alloc memory
            AllocHandle();
        }

        /// <summary>
        /// Normal GC handles on the delegates above. The other methods read the delegates back
        /// through Target before handing them to the SDK. Holding a handle keeps its delegate
        /// reachable, so the garbage collector does not collect it while native code still holds
        /// its function pointer.
        /// </summary>
        GCHandle hNotifyEvent { get; set; }
        GCHandle hNotifyPrintComplete { get; set; }
        GCHandle hNotifyMaintenanceComplete { get; set; }
        GCHandle hNotifyInitializeComplete { get; set; }
        GCHandle hNotifyPrintCompleteEx { get; set; }
        GCHandle hNotifyPrintDraw { get; set; }
        GCHandle hNotifyPrinterChange { get; set; }
        GCHandle hNotifyStateChange { get; set; }



        /// <summary>
        /// Unmanaged result buffers for the status sheet and for auto cleaning or auto nozzle
        /// check. Each is sized with Marshal.SizeOf of its result struct, allocated once in
        /// AllocHandle, reused by every MaintenancePrinter call that needs it, and released in
        /// FreeHandle.
        /// </summary>
        IntPtr pStatusSheetReturn { get; set; }
        IntPtr pAutoNozzleCheckReturn { get; set; }

        /// <summary>
        /// Runs only after CreateCallbackObject has assigned all eight delegates, so each handle
        /// wraps a live delegate and not null.
        /// </summary>
        void AllocHandle()
        {
            hNotifyEvent = GCHandle.Alloc(NotifyEvent);
            hNotifyPrintComplete = GCHandle.Alloc(NotifyPrintComplete);
            hNotifyMaintenanceComplete = GCHandle.Alloc(NotifyMaintenanceComplete);
            hNotifyInitializeComplete = GCHandle.Alloc(NotifyInitializeComplete);
            hNotifyPrintCompleteEx = GCHandle.Alloc(NotifyPrintCompleteEx);
            hNotifyPrintDraw = GCHandle.Alloc(NotifyPrintDraw);
            hNotifyPrinterChange = GCHandle.Alloc(NotifyPrinterChange);
            hNotifyStateChange = GCHandle.Alloc(NotifyStateChange);

            // AllocCoTaskMem returns uninitialized memory. MaintenancePrinter writes a fresh
            // struct into the matching buffer before every native call that receives it.
            pStatusSheetReturn = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(PSM_MAINTENANCE_RETURN_STATUSSHEET)));
            pAutoNozzleCheckReturn = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(PSM_MAINTENANCE_RETURN_AUTONOZZLECHECK)));
        }

        /// <summary>
        /// Undoes everything AllocHandle took and is called only from the finalizer. After it runs,
        /// the handles' Targets and both buffer pointers must not be used again.
        /// </summary>
        void FreeHandle()
        {
            hNotifyEvent.Free();
            hNotifyPrintComplete.Free();
            hNotifyMaintenanceComplete.Free();
            hNotifyInitializeComplete.Free();
            hNotifyPrintCompleteEx.Free();
            hNotifyPrintDraw.Free();
            hNotifyPrinterChange.Free();
            hNotifyStateChange.Free();

            // FreeCoTaskMem pairs with the two AllocCoTaskMem calls. The IntPtr properties keep
            // their old values, so any MaintenancePrinter call after this point would write into
            // released memory.
            Marshal.FreeCoTaskMem(pStatusSheetReturn);
            Marshal.FreeCoTaskMem(pAutoNozzleCheckReturn);
        }
        #endregion

        /// <summary>
        /// Steps run in order: callbacks and buffers, then the version query, then initialization,
        /// then the language setting. An empty version means PSM_GetSDKVersion failed; the SDK is
        /// then never initialized and PSMSDKloaded stays false.
        /// </summary>
        private PSMSDKController()
        {
            // Starts as success but is compared only after one of the two init calls has assigned
            // it.
            PSMERROR err = PSMERROR.PSMERROR_NO_ERROR;
            CreateCallbackObject();
            try
            {
                SDKVersion = this.GetSDKVersion();
                if (!String.IsNullOrEmpty(SDKVersion))
                {
                    // Used only by the PSM_InitInstanceEx path. It carries a fixed version string
                    // (not the queried SDKVersion), the printer-changed callback, a function mask
                    // that ORs the printer-changed and nozzle-check-option bits, and the
                    // printer-family bit.
                    PSM_SDKINSTANCEINFO SDKInstanceInfo = new PSM_SDKINSTANCEINFO();
                    SDKInstanceInfo.SDKVersion = "2.0.6.1";
                    // Read through the GC handle's Target, so the SDK receives the same delegate
                    // instance that the handle keeps alive.
                    SDKInstanceInfo.pNotifyPrinterChanged = this.hNotifyPrinterChange.Target as PSM_NOTIFY_PRINTERCHANGED;
                    SDKInstanceInfo.FunctionBit = (uint)(PSMSDK_FUNCTION_BIT.PSMSDK_BIT_NOTIFYPRINTERCHANGED | PSMSDK_FUNCTION_BIT.PSMSDK_BIT_NOZZLECHECK_OPTION);
                    SDKInstanceInfo.TargetPrintersBit = (uint)(PSMSDK_PRINTERS_BIT.PSMSDK_PRINTERS_BIT_SLD);
                    // set parameter
                    if ( String.Compare(SDKVersion, D700SDKVERSION) == 0 )
                    {
                        //D700用SDKの場合
                        err = PSMSDKLib.PSM_InitInstance();
                    }
                    else
                    {
                        //SLD用SDKもしくはSLD・D700対応SDKの場合
                        err = PSMSDKLib.PSM_InitInstanceEx(ref SDKInstanceInfo);
                    }
                    // Only a successful init marks the SDK as loaded and sends the UI language. On
                    // failure the error code is discarded, and callers can learn of the failure
                    // only from PSMSDKloaded.
                    if (err == PSMERROR.PSMERROR_NO_ERROR)
                    {
                        this.PSMSDKloaded = true;
                        // SetSystemLang reads the UI culture of whichever thread first read
                        // Instance, because that thread runs this constructor.
                        SetSystemLang();
                    }
                }
            }
            catch
            {
                // Any exception from the version query or initialization is swallowed, for example
                // a DllNotFoundException when the native library cannot load. The controller still
                // exists, with PSMSDKloaded false.
                this.PSMSDKloaded = false;
            }
        }

        /// <summary>
        /// Runs when the garbage collector finalizes the controller. The GC handles and buffers are
        /// freed first, the SDK instance is exited only if it was loaded, and the static reference
        /// is cleared.
        /// </summary>
        ~PSMSDKController()
        {
            FreeHandle();
            if (this.PSMSDKloaded)
            {
                PSMSDKLib.PSM_ExitInstance();
            }
            _Instance = null;
        }
        #region printer

        /// <summary>
        /// The count sent to the SDK is the array's Length, so a null array throws
        /// NullReferenceException on that path. The flag argument is 0 and the reserved pointer is
        /// zero. When the version matches D700SDKVERSION, the method returns PSMERROR_PARAMETER
        /// without an SDK call.
        /// </summary>
        public PSMERROR RegistPrinter(PSM_REGISTEREDPRINTER[] printers, string printerbasename)
        {
            PSMERROR err = PSMERROR.PSMERROR_PARAMETER;
            if (String.Compare(SDKVersion, D700SDKVERSION) != 0)
            {
                //D700用SDKでない場合のみ
                IntPtr lpReserved = IntPtr.Zero;
                err = PSMSDKLib.PSM_RegisterPrinter((uint)printers.Length, printers, printerbasename, 0, lpReserved);
            }
            return err;
        }
        /// <summary>
        /// Same rules as RegistPrinter: Length supplies the count, the reserved pointer is zero,
        /// and the restricted SDK version gets PSMERROR_PARAMETER with no SDK call.
        /// </summary>
        public PSMERROR UnRegistPrinter(PSM_REGISTEREDPRINTER[] printers)
        {
            PSMERROR err = PSMERROR.PSMERROR_PARAMETER;
            if (String.Compare(SDKVersion, D700SDKVERSION) != 0)
            {
                //D700用SDKでない場合のみ
                IntPtr lpReserved = IntPtr.Zero;
                err = PSMSDKLib.PSM_UnregisterPrinter((uint)printers.Length, printers, lpReserved);
            }
            return err;
        }

        /// <summary>
        /// Hands the SDK the event, maintenance-completion and initialize-completion callbacks from
        /// their GC handles. The print-completion slot is null; the print-job methods pass the Ex
        /// completion callback to PSM_BeginJob instead. The returned code tells whether the filled
        /// handle can be used.
        /// </summary>
        public PSMERROR OpenPrinter(String printerName, out IntPtr printerHandle)
        {
            // new IntPtr() is zero. The SDK writes the real printer handle through the ref
            // argument.
            printerHandle = new IntPtr();
            PSM_NOTIFYEVENT NotifyEvent = this.hNotifyEvent.Target as PSM_NOTIFYEVENT;
            PSM_NOTIFYPRINTCOMPLETION NotifyPrintComplete = null;
            PSM_NOTIFYMAINTENANCECOMPLETION NotifyMaintenanceComplete = this.hNotifyMaintenanceComplete.Target as PSM_NOTIFYMAINTENANCECOMPLETION;
            PSM_NOTIFYINITIALIZECOMPLETION NotifyInitializeComplete = this.hNotifyInitializeComplete.Target as PSM_NOTIFYINITIALIZECOMPLETION;
            PSMERROR err = PSMSDKLib.PSM_OpenPrinter(printerName, ref printerHandle, NotifyEvent, NotifyPrintComplete, NotifyMaintenanceComplete, NotifyInitializeComplete);
            return err;
        }

        /// <summary>
        /// Same as OpenPrinter, plus the state-change callback and a polling mask.
        /// </summary>
        public PSMERROR OpenPrinterEx(String printerName, out IntPtr printerHandle)
        {
            printerHandle = new IntPtr();
            PSM_NOTIFYEVENT NotifyEvent = this.hNotifyEvent.Target as PSM_NOTIFYEVENT;
            PSM_NOTIFYPRINTCOMPLETION NotifyPrintComplete = null;
            PSM_NOTIFYMAINTENANCECOMPLETION NotifyMaintenanceComplete = this.hNotifyMaintenanceComplete.Target as PSM_NOTIFYMAINTENANCECOMPLETION;
            PSM_NOTIFYINITIALIZECOMPLETION NotifyInitializeComplete = this.hNotifyInitializeComplete.Target as PSM_NOTIFYINITIALIZECOMPLETION;
            PSM_NOTIFYSTATECHANGE NotifyStateChange = this.hNotifyStateChange.Target as PSM_NOTIFYSTATECHANGE;
            // The last argument ORs the printer-state, unit-information and approach-limit polling
            // bits into one UInt32 mask.
            PSMERROR err = PSMSDKLib.PSM_OpenPrinterEx(printerName, ref printerHandle, NotifyEvent, NotifyPrintComplete, NotifyMaintenanceComplete, NotifyInitializeComplete, NotifyStateChange, (UInt32)(PSM_POLLING_BIT.PSM_POLLING_PRINTERSTATE | PSM_POLLING_BIT.PSM_POLLING_UNIT_INFORMATION | PSM_POLLING_BIT.PSM_POLLING_APPROACHLIMIT));
            return err;
        }

        /// <summary>
        /// Returns at once: the retries run on a thread-pool task. The caller gets no result,
        /// because the task's true or false is not returned or stored.
        /// </summary>
        public void InitializePrinter(IntPtr printerHandle)
        {
            Task.Factory.StartNew(() => {
                // Up to 100 tries. After each try that does not return PSMERROR_NO_ERROR, the task
                // sleeps 3000 ms. A printer that never succeeds keeps the task running about 100 ×
                // 3 s = 300 s before it gives up with false.
                for (int i = 0; i < 100; i++)
                {
                    if(PSMSDKLib.PSM_InitializePrinter(printerHandle, PSM_INITIALIZE_FLAG.PSM_INIT_STANDARD) == PSMERROR.PSMERROR_NO_ERROR)
                    {
                        return true;
                    }
                    System.Threading.Thread.Sleep(3000);
                }
                return false;
            });
        }

        #region close printer
        //Printing
        //Unit 003 ERROR 25.4 Expand close process on SDK

        const int RETRY_INTERVAL = 200;
        /// <summary>
        /// The loop runs count from 0 through RETRY_COUNT inclusive. That allows at most 21 close
        /// attempts, each busy reply followed by a RETRY_INTERVAL pause of 200 ms, for a worst case
        /// of about 21 × 200 ms = 4.2 s.
        /// </summary>
        const int RETRY_COUNT = 20;

        /// <summary>
        /// Blocks the calling thread while it retries. Only PSMERROR_BUSY leads to another attempt;
        /// success or any other error is returned at once. If the printer is still busy after the
        /// last attempt, PSMERROR_BUSY is returned.
        /// </summary>
        public PSMERROR ClosePrinter(IntPtr printerHandle)
        {
            PSMERROR err = PSMERROR.PSMERROR_NO_ERROR;

            for( int count = 0; count <= RETRY_COUNT; count++)
            {
                err = PSMSDKLib.PSM_ClosePrinter(printerHandle);

                if (err != PSMERROR.PSMERROR_BUSY)
                {
                    break;
                }
                System.Threading.Thread.Sleep(RETRY_INTERVAL);
            }

            return err;
        }
        #endregion

        #endregion

        /// <summary>
        /// プリンタ名の変更
        /// </summary>
        /// <param name="oldName"></param>
        /// <param name="newName"></param>
        /// <returns></returns>
        public PSMERROR RenamePrinter(string oldName, string newName)
        {
            // Starts as PSMERROR_PARAMETER, so with the restricted SDK version that code comes
            // back and the printer is not renamed.
            PSMERROR err = PSMERROR.PSMERROR_PARAMETER;
            if (String.Compare(SDKVersion, D700SDKVERSION) != 0)
            {
                //D700用SDKでない場合のみ
                IntPtr lpReserved = IntPtr.Zero;
                // Both names are sent as given, with a zero reserved pointer.
                err = PSMSDKLib.PSM_RenamePrinter(oldName, newName, lpReserved);
            }
            return err;
        }

        /// <summary>
        /// プリンター入替
        /// </summary>
        /// <param name="printerName"></param>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public PSMERROR ReplacePrinter(string printerName, string serialNumber)
        {
            // As in RenamePrinter, the restricted SDK version returns PSMERROR_PARAMETER without
            // calling the SDK.
            PSMERROR err = PSMERROR.PSMERROR_PARAMETER;
            if (String.Compare(SDKVersion, D700SDKVERSION) != 0)
            {
                //D700用SDKでない場合のみ
                IntPtr lpReserved = IntPtr.Zero;
                // Sends the printer name and the serial number, with a zero reserved pointer.
                err = PSMSDKLib.PSM_ReplacePrinter(printerName, serialNumber, lpReserved);
            }
            return err;
        }

        /// <summary>
        /// Returns the version field's ToString text when PSM_GetSDKVersion succeeds, and an empty
        /// string otherwise. The constructor relies on the empty string to mean the SDK is
        /// unavailable.
        /// </summary>
        public String GetSDKVersion()
        {
            string sSDK = "";
            PSM_SDKVERSIONINFO versionInfo = new PSM_SDKVERSIONINFO();
            PSMERROR err = PSMSDKLib.PSM_GetSDKVersion(ref versionInfo);
            if (err == PSMERROR.PSMERROR_NO_ERROR)
            {
                sSDK = versionInfo.SDKVersionInfo.ToString();
            }
            return sSDK;
        }

        #region GetPrinterInformation
        /// <summary>
        /// Picks the native getter by comparing typeof(T) with each supported struct type and
        /// returns the filled struct. It returns default(T) for a zero handle, for any SDK error,
        /// and for a T that matches no branch (err stays success and tmp stays default). A default
        /// struct and a real reply can look alike, so use the ref overload when the error code
        /// matters.
        /// </summary>
        public T GetPrinterInformation<T>(IntPtr printerHandle)
        {
            if (printerHandle == IntPtr.Zero) return default(T);
            PSMERROR err = PSMERROR.PSMERROR_NO_ERROR;
            T tmp = default(T);
            if (typeof(T) == typeof(PSM_INFO_PRINTER))
            {
                PSM_INFO_PRINTER info = new PSM_INFO_PRINTER();
                err = PSMSDKLib.PSM_GetPrinterInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_PRINTER, ref info);
                // Boxing through object lets the struct be cast to T. The cast cannot fail,
                // because the branch has already proved that T is exactly this type.
                tmp = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_FIRMWAREVERSION))
            {
                PSM_INFO_FIRMWAREVERSION info = new PSM_INFO_FIRMWAREVERSION();
                err = PSMSDKLib.PSM_GetFirmwareVesion(printerHandle, PSM_INFO_ID.PSM_INFO_ID_FIRMWAREVERSION, ref info);
                tmp = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_PAPER))
            {
                PSM_INFO_PAPER info = new PSM_INFO_PAPER();
                err = PSMSDKLib.PSM_GetPaperInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_PAPER, ref info);
                tmp = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_INKCARTRIDGE))
            {
                PSM_INFO_INKCARTRIDGE info = new PSM_INFO_INKCARTRIDGE();
                err = PSMSDKLib.PSM_GetInkCartridgeInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_INKCARTRIDGE, ref info);
                tmp = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_MAINTENANCETANK))
            {
                PSM_INFO_MAINTENANCETANK info = new PSM_INFO_MAINTENANCETANK();
                err = PSMSDKLib.PSM_GetMaintenanceTankInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_MAINTENANCETANK, ref info);
                tmp = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_TOTALNUMBERPRINT))
            {
                PSM_INFO_TOTALNUMBERPRINT info = new PSM_INFO_TOTALNUMBERPRINT();
                err = PSMSDKLib.PSM_GetTotalNumberPrintInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_TOTALNUMBERPRINT, ref info);
                tmp = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_PRINTER_LIFE))
            {
                PSM_INFO_PRINTER_LIFE info = new PSM_INFO_PRINTER_LIFE();
                err = PSMSDKLib.PSM_GetPrinterLifeInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_PRINTER_LIFE, ref info);
                tmp = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_PACK1))
            {
                PSM_INFO_PACK1 info = new PSM_INFO_PACK1();
                err = PSMSDKLib.PSM_GetPack1Information(printerHandle, PSM_INFO_ID.PSM_INFO_ID_PACK1, ref info);
                tmp = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_PACK2))
            {
                PSM_INFO_PACK2 info = new PSM_INFO_PACK2();
                err = PSMSDKLib.PSM_GetPack2Information(printerHandle, PSM_INFO_ID.PSM_INFO_ID_PACK2, ref info);
                tmp = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_BUZZERINFO))
            {
                PSM_BUZZERINFO info = new PSM_BUZZERINFO();
                err = PSMSDKLib.PSM_GetBuzzerInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_BUZZER, ref info);
                tmp = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_ENERGYSAVINGINFO))
            {
                PSM_ENERGYSAVINGINFO info = new PSM_ENERGYSAVINGINFO();
                err = PSMSDKLib.PSM_GetEnergySavingInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_ENERGYSAVING, ref info);
                tmp = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_FIRSTPRINT))
            {
                PSM_INFO_FIRSTPRINT info = new PSM_INFO_FIRSTPRINT();
                err = PSMSDKLib.PSM_GetFirstPrintInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_FIRSTPRINT, ref info);
                tmp = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_PRINTING_INFO))
            {
                PSM_PRINTING_INFO info = new PSM_PRINTING_INFO();
                // Unlike most branches here, PSM_GetPrintingInformation and PSM_GetPrinterStatus
                // take no PSM_INFO_ID argument.
                err = PSMSDKLib.PSM_GetPrintingInformation(printerHandle, ref info);
                tmp = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_PRINTERSTATUS))
            {
                PSM_PRINTERSTATUS info = new PSM_PRINTERSTATUS();
                err = PSMSDKLib.PSM_GetPrinterStatus(printerHandle, ref info);
                //SLD用SDKであれば返却値を常に0に変更※プロファイル作業中にPF号機が接続された場合の対策
                if ( err != PSMERROR.PSMERROR_NO_ERROR )
                {
                    // Every error from PSM_GetPrinterStatus is turned into success, so the caller
                    // gets the struct in whatever state the SDK left it, even after a failed read,
                    // for the case named in the comment above.
                    err = PSMERROR.PSMERROR_NO_ERROR;
                }
                tmp = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_NOTIFY_PAPERERROR))
            {
                PSM_INFO_NOTIFY_PAPERERROR info = new PSM_INFO_NOTIFY_PAPERERROR();
                // For this struct, and for the nozzle-check and centering structs below, the size
                // field is set to the marshalled size before the call. The SDK receives the struct
                // with that size already filled in.
                info.unStructureSize = (uint)Marshal.SizeOf(typeof(PSM_INFO_NOTIFY_PAPERERROR));
                err = PSMSDKLib.PSM_GetNotifyInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_NOTIFY_PAPERERROR, ref info);
                tmp = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_PERIODNOZZLECHECKINFO2))
            {
                PSM_PERIODNOZZLECHECKINFO2 info = new PSM_PERIODNOZZLECHECKINFO2();
                info.unStructureSize = (uint)Marshal.SizeOf(typeof(PSM_PERIODNOZZLECHECKINFO2));
                err = PSMSDKLib.PSM_GetPeriodNozzleCheckInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_PERIODNOZZLECHECK, ref info);
                tmp = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_HEATERCONTROL))
            {
                PSM_INFO_HEATERCONTROL info = new PSM_INFO_HEATERCONTROL();
                err = PSMSDKLib.PSM_GetHeaterControl(printerHandle, PSM_INFO_ID.PSM_INFO_ID_HEATERCONTROL, ref info);
                tmp = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_CENTERINGPRINT))
            {
                PSM_INFO_CENTERINGPRINT info = new PSM_INFO_CENTERINGPRINT();
                info.unStructureSize = (uint)Marshal.SizeOf(typeof(PSM_INFO_CENTERINGPRINT));
                err = PSMSDKLib.PSM_GetCenteringPrint(printerHandle, PSM_INFO_ID.PSM_INFO_ID_CENTERINGPRINT, ref info);
                tmp = (T)(object)info;
            }
            else if (typeof(T) == typeof(List<PSM_INFO_PAPERSOURCE>))
            {
                // Two-call pattern. The first call passes no array and zero bytes only to learn
                // the needed byte count. The second passes an array whose length is that count
                // divided by one entry's marshalled size. Example: a reported 240 bytes with an
                // 80-byte entry gives 3 entries.
                List<PSM_INFO_PAPERSOURCE> lstInfo = new List<PSM_INFO_PAPERSOURCE>();
                IntPtr pcbNeeded = new IntPtr();
                uint cbNeeded = 0;
                uint sizePaperSource = (uint)Marshal.SizeOf(typeof(PSM_INFO_PAPERSOURCE));
                err = PSMSDKLib.PSM_GetPaperSources(printerHandle, PSM_INFO_ID.PSM_INFO_ID_PAPERSOURCE, null, 0, ref pcbNeeded);
                // The byte count comes back inside an IntPtr; the uint cast reads it as a number.
                cbNeeded = (uint)pcbNeeded;
                // A reported count of zero skips the second call, and the result is an empty list.
                if (err == PSMERROR.PSMERROR_NO_ERROR && cbNeeded > 0)
                {
                    // Integer division drops a remainder when the byte count is not a whole
                    // multiple of the entry size, while cbNeeded is still passed unchanged as the
                    // buffer size.
                    var arrInfo = new PSM_INFO_PAPERSOURCE[cbNeeded / sizePaperSource];
                    err = PSMSDKLib.PSM_GetPaperSources(printerHandle, PSM_INFO_ID.PSM_INFO_ID_PAPERSOURCE, arrInfo, cbNeeded, ref pcbNeeded);
                    if (err == PSMERROR.PSMERROR_NO_ERROR)
                    {
                        foreach (var item in arrInfo)
                        {
                            lstInfo.Add(item);
                        }
                    }
                }
                tmp = (T)(object)lstInfo;
            }
            // This check also covers the paper-source list: if either of its calls failed, the
            // caller gets default, which is null for a List, and not the empty list built above.
            if (err != PSMERROR.PSMERROR_NO_ERROR) return default(T);
            return tmp;
        }
        /// <summary>
        /// Same type dispatch as the overload above, but the SDK's error code is returned.
        /// parameter is assigned in every matched branch even when the call failed. A zero handle
        /// returns PSMERROR_INVALIDPRINTER; a T that matches no branch returns PSMERROR_NO_ERROR
        /// and leaves parameter untouched.
        /// </summary>
        public PSMERROR GetPrinterInformation<T>(IntPtr printerHandle, ref T parameter)
        {
            if (printerHandle == IntPtr.Zero) return PSMERROR.PSMERROR_INVALIDPRINTER;
            PSMERROR err = PSMERROR.PSMERROR_NO_ERROR;
            if (typeof(T) == typeof(PSM_INFO_PRINTER))
            {
                PSM_INFO_PRINTER info = new PSM_INFO_PRINTER();
                err = PSMSDKLib.PSM_GetPrinterInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_PRINTER, ref info);
                parameter = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_FIRMWAREVERSION))
            {
                PSM_INFO_FIRMWAREVERSION info = new PSM_INFO_FIRMWAREVERSION();
                err = PSMSDKLib.PSM_GetFirmwareVesion(printerHandle, PSM_INFO_ID.PSM_INFO_ID_FIRMWAREVERSION, ref info);
                parameter = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_PAPER))
            {
                PSM_INFO_PAPER info = new PSM_INFO_PAPER();
                err = PSMSDKLib.PSM_GetPaperInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_PAPER, ref info);
                parameter = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_INKCARTRIDGE))
            {
                PSM_INFO_INKCARTRIDGE info = new PSM_INFO_INKCARTRIDGE();
                err = PSMSDKLib.PSM_GetInkCartridgeInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_INKCARTRIDGE, ref info);
                parameter = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_MAINTENANCETANK))
            {
                PSM_INFO_MAINTENANCETANK info = new PSM_INFO_MAINTENANCETANK();
                err = PSMSDKLib.PSM_GetMaintenanceTankInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_MAINTENANCETANK, ref info);
                parameter = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_TOTALNUMBERPRINT))
            {
                PSM_INFO_TOTALNUMBERPRINT info = new PSM_INFO_TOTALNUMBERPRINT();
                err = PSMSDKLib.PSM_GetTotalNumberPrintInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_TOTALNUMBERPRINT, ref info);
                parameter = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_PRINTER_LIFE))
            {
                PSM_INFO_PRINTER_LIFE info = new PSM_INFO_PRINTER_LIFE();
                err = PSMSDKLib.PSM_GetPrinterLifeInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_PRINTER_LIFE, ref info);
                parameter = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_PACK1))
            {
                PSM_INFO_PACK1 info = new PSM_INFO_PACK1();
                err = PSMSDKLib.PSM_GetPack1Information(printerHandle, PSM_INFO_ID.PSM_INFO_ID_PACK1, ref info);
                parameter = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_PACK2))
            {
                PSM_INFO_PACK2 info = new PSM_INFO_PACK2();
                err = PSMSDKLib.PSM_GetPack2Information(printerHandle, PSM_INFO_ID.PSM_INFO_ID_PACK2, ref info);
                parameter = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_BUZZERINFO))
            {
                PSM_BUZZERINFO info = new PSM_BUZZERINFO();
                err = PSMSDKLib.PSM_GetBuzzerInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_BUZZER, ref info);
                parameter = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_ENERGYSAVINGINFO))
            {
                PSM_ENERGYSAVINGINFO info = new PSM_ENERGYSAVINGINFO();
                err = PSMSDKLib.PSM_GetEnergySavingInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_ENERGYSAVING, ref info);
                parameter = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_FIRSTPRINT))
            {
                PSM_INFO_FIRSTPRINT info = new PSM_INFO_FIRSTPRINT();
                err = PSMSDKLib.PSM_GetFirstPrintInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_FIRSTPRINT, ref info);
                parameter = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_PRINTING_INFO))
            {
                PSM_PRINTING_INFO info = new PSM_PRINTING_INFO();
                err = PSMSDKLib.PSM_GetPrintingInformation(printerHandle, ref info);
                parameter = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_PRINTERSTATUS))
            {
                PSM_PRINTERSTATUS info = new PSM_PRINTERSTATUS();
                err = PSMSDKLib.PSM_GetPrinterStatus(printerHandle, ref info);
                //SLD用SDKであれば返却値を常に0に変更※プロファイル作業中にPF号機が接続された場合の対策
                if ( err != PSMERROR.PSMERROR_NO_ERROR )
                {
                    // As in the other getter, a status-read failure is reported as success and
                    // parameter still receives the struct.
                    err = PSMERROR.PSMERROR_NO_ERROR;
                }
                parameter = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_NOTIFY_PAPERERROR))
            {
                PSM_INFO_NOTIFY_PAPERERROR info = new PSM_INFO_NOTIFY_PAPERERROR();
                // The size field is filled before the call, as in the value-returning overload.
                info.unStructureSize = (uint)Marshal.SizeOf(typeof(PSM_INFO_NOTIFY_PAPERERROR));
                err = PSMSDKLib.PSM_GetNotifyInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_NOTIFY_PAPERERROR, ref info);
                parameter = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_PERIODNOZZLECHECKINFO2))
            {
                PSM_PERIODNOZZLECHECKINFO2 info = new PSM_PERIODNOZZLECHECKINFO2();
                info.unStructureSize = (uint)Marshal.SizeOf(typeof(PSM_PERIODNOZZLECHECKINFO2));
                err = PSMSDKLib.PSM_GetPeriodNozzleCheckInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_PERIODNOZZLECHECK, ref info);
                parameter = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_HEATERCONTROL))
            {
                PSM_INFO_HEATERCONTROL info = new PSM_INFO_HEATERCONTROL();
                err = PSMSDKLib.PSM_GetHeaterControl(printerHandle, PSM_INFO_ID.PSM_INFO_ID_HEATERCONTROL, ref info);
                parameter = (T)(object)info;
            }
            else if (typeof(T) == typeof(PSM_INFO_CENTERINGPRINT))
            {
                PSM_INFO_CENTERINGPRINT info = new PSM_INFO_CENTERINGPRINT();
                info.unStructureSize = (uint)Marshal.SizeOf(typeof(PSM_INFO_CENTERINGPRINT));
                err = PSMSDKLib.PSM_GetCenteringPrint(printerHandle, PSM_INFO_ID.PSM_INFO_ID_CENTERINGPRINT, ref info);
                parameter = (T)(object)info;
            }
            else if (typeof(T) == typeof(List<PSM_INFO_PAPERSOURCE>))
            {
                List<PSM_INFO_PAPERSOURCE> lstInfo = new List<PSM_INFO_PAPERSOURCE>();
                IntPtr pcbNeeded = new IntPtr();
                uint cbNeeded = 0;
                uint sizePaperSource = (uint)Marshal.SizeOf(typeof(PSM_INFO_PAPERSOURCE));
                err = PSMSDKLib.PSM_GetPaperSources(printerHandle, PSM_INFO_ID.PSM_INFO_ID_PAPERSOURCE, null, 0, ref pcbNeeded);
                cbNeeded = (uint)pcbNeeded;
                if (err == PSMERROR.PSMERROR_NO_ERROR && cbNeeded > 0)
                {
                    // The entry count is worked out the same way as in the overload above: the
                    // byte count divided by one entry's marshalled size.
                    var arrInfo = new PSM_INFO_PAPERSOURCE[cbNeeded / sizePaperSource];
                    err = PSMSDKLib.PSM_GetPaperSources(printerHandle, PSM_INFO_ID.PSM_INFO_ID_PAPERSOURCE, arrInfo, cbNeeded, ref pcbNeeded);
                    if (err == PSMERROR.PSMERROR_NO_ERROR)
                    {
                        foreach (var item in arrInfo)
                        {
                            lstInfo.Add(item);
                        }
                    }
                }
                // The list is always assigned here. It is empty when either paper-source call
                // failed or the reported size was zero, and the caller tells the two apart through
                // the returned error.
                parameter = (T)(object)lstInfo;
            }
            return err;
        }
        #endregion

        #region GetPrinterInformation
        //--------------------------------------------------------
        //Media Table
        public T GetPrinterInformation<T>(IntPtr printerHandle, T parameter)
        {
            // Unlike the other overloads, parameter is input. For PSM_MEDIA_TABLE_REQUEST the
            // caller's request is copied into a local, sent by ref, and the SDK-filled copy is
            // returned. A zero handle, an SDK error, PSM_INFO_PAPER and every other T give
            // default(T).
            if (printerHandle == IntPtr.Zero) return default(T);

           if (typeof(T) == typeof(PSM_INFO_PAPER))
            {
                return default(T);
            }
            else if (typeof(T) == typeof(PSM_MEDIA_TABLE_REQUEST))
            {
                PSM_MEDIA_TABLE_REQUEST info = (PSM_MEDIA_TABLE_REQUEST)(object)parameter;
                // Returns default(T) when the SDK reports any error; otherwise the request as the
                // SDK left it.
                if (PSMSDKLib.PSM_GetMediaTableInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_MEDIATABLE, ref info) != PSMERROR.PSMERROR_NO_ERROR) return default(T);

                return (T)(object)info;
            }

            return default(T);
        }
        #endregion

        #region SetPrinterInformation
        /// <summary>
        /// Copies param into a local of the matched struct type and passes that local by ref to the
        /// setter. A zero handle or a T that matches no branch returns PSMERROR_PARAMETER with no
        /// SDK call.
        /// </summary>
        public PSMERROR SetPrinterInformation<T>(IntPtr printerHandle, ref T param)
        {
            if (printerHandle == IntPtr.Zero) return PSMERROR.PSMERROR_PARAMETER;
            PSMERROR err = PSMERROR.PSMERROR_PARAMETER;
            if (typeof(T) == typeof(PSM_BUZZERINFO))
            {
                PSM_BUZZERINFO info = (PSM_BUZZERINFO)(object)param;
                err = PSMSDKLib.PSM_SetBuzzerInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_BUZZER, ref info);
            }
            else if (typeof(T) == typeof(PSM_ENERGYSAVINGINFO))
            {
                PSM_ENERGYSAVINGINFO info = (PSM_ENERGYSAVINGINFO)(object)param;
                err = PSMSDKLib.PSM_SetEnergySavingInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_ENERGYSAVING, ref info);
            }
            else if (typeof(T) == typeof(PSM_PERIODNOZZLECHECKINFO))
            {
                PSM_PERIODNOZZLECHECKINFO info = (PSM_PERIODNOZZLECHECKINFO)(object)param;
                // PSM_PERIODNOZZLECHECKINFO here and PSM_PERIODNOZZLECHECKINFO2 further down both
                // go to PSM_SetPeriodNozzleCheckInformation with the same id.
                err = PSMSDKLib.PSM_SetPeriodNozzleCheckInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_PERIODNOZZLECHECK, ref info);
            }
            else if (typeof(T) == typeof(PSM_GAPINFO))
            {
                PSM_GAPINFO info = (PSM_GAPINFO)(object)param;
                err = PSMSDKLib.PSM_SetGapInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_GAP, ref info);
            }
            else if (typeof(T) == typeof(PSM_PFINFO))
            {
                PSM_PFINFO info = (PSM_PFINFO)(object)param;
                err = PSMSDKLib.PSM_SetPaperFeedInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_PF, ref info);
            }
            else if (typeof(T) == typeof(PSM_INFO_PAPER))
            {
                PSM_INFO_PAPER info = (PSM_INFO_PAPER)(object)param;
                err = PSMSDKLib.PSM_SetPaperInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_PAPER, ref info);
            }           
            else if (typeof(T) == typeof(PSM_INFO_HEATER))
            {
                PSM_INFO_HEATER info = (PSM_INFO_HEATER)(object)param;
                err = PSMSDKLib.PSM_SetPrinterInformationHeater(printerHandle, PSM_INFO_ID.PSM_INFO_ID_HEATER, ref info);
            }
            else if (typeof(T) == typeof(PSM_INFO_FIRSTPRINT))
            {
                PSM_INFO_FIRSTPRINT info = (PSM_INFO_FIRSTPRINT)(object)param;
                err = PSMSDKLib.PSM_SetFirstPrintInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_FIRSTPRINT, ref info);
            }
            else if (typeof(T) == typeof(PSM_INFO_PAPERREMAIN_MANAGEMENT))
            {
                PSM_INFO_PAPERREMAIN_MANAGEMENT info = (PSM_INFO_PAPERREMAIN_MANAGEMENT)(object)param;
                err = PSMSDKLib.PSM_SetPaperRemainManagement(printerHandle, PSM_INFO_ID.PSM_INFO_ID_PAPERREMAIN_MANAGEMENT, ref info);
            }
            else if (typeof(T) == typeof(PSM_MEDIA_TABLE_REQUEST))
            {
                PSM_MEDIA_TABLE_REQUEST info = (PSM_MEDIA_TABLE_REQUEST)(object)param;
                // The media table is set through the same request struct that the value-parameter
                // getter sends and returns.
                err = PSMSDKLib.PSM_SetMediaTableInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_MEDIATABLE, ref info);
            }
            else if (typeof(T) == typeof(PSM_INFO_NOTIFY_PAPERERROR))
            {
                PSM_INFO_NOTIFY_PAPERERROR info = (PSM_INFO_NOTIFY_PAPERERROR)(object)param;
                err = PSMSDKLib.PSM_SetNotifyInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_NOTIFY_PAPERERROR, ref info);
            }
            else if (typeof(T) == typeof(PSM_PERIODNOZZLECHECKINFO2))
            {
                PSM_PERIODNOZZLECHECKINFO2 info = (PSM_PERIODNOZZLECHECKINFO2)(object)param;
                err = PSMSDKLib.PSM_SetPeriodNozzleCheckInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_PERIODNOZZLECHECK, ref info);
            }
            else if (typeof(T) == typeof(PSM_INFO_HEATERCONTROL))
            {
                PSM_INFO_HEATERCONTROL info = (PSM_INFO_HEATERCONTROL)(object)param;
                err = PSMSDKLib.PSM_SetHeaterControl(printerHandle, PSM_INFO_ID.PSM_INFO_ID_HEATERCONTROL, ref info);
            }
            else if (typeof(T) == typeof(PSM_INFO_CENTERINGPRINT))
            {
                PSM_INFO_CENTERINGPRINT info = (PSM_INFO_CENTERINGPRINT)(object)param;
                // Before sending, the size field is overwritten with the marshalled size and
                // bEnable is forced to true. A false bEnable from the caller is therefore never
                // sent through this method.
                info.unStructureSize = (uint)Marshal.SizeOf(typeof(PSM_INFO_CENTERINGPRINT));
                info.bEnable = true;
                err = PSMSDKLib.PSM_SetCenteringPrint(printerHandle, PSM_INFO_ID.PSM_INFO_ID_CENTERINGPRINT, ref info);
            }
            return err;
        }

        /// <summary>
        /// Dispatches on both id and T. Only PSM_INFO_USERADJUST paired with GAP or PF reaches
        /// PSM_SetUserAdjustInformation. Any other pairing returns PSMERROR_NO_ERROR with no SDK
        /// call, unlike the overload above, which answers PSMERROR_PARAMETER.
        /// </summary>
        public PSMERROR SetPrinterInformation<T>(IntPtr printerHandle, PSM_INFO_ID id, ref T param)
        {
            // A zero handle is rejected before either branch, with the same PSMERROR_PARAMETER as
            // the other setter.
            if (printerHandle == IntPtr.Zero) return PSMERROR.PSMERROR_PARAMETER;
        
            PSMERROR err =  PSMERROR.PSMERROR_NO_ERROR ;

            if (id == PSM_INFO_ID.PSM_INFO_ID_GAP && typeof(T) == typeof(PSM_INFO_USERADJUST))
            {
                PSM_INFO_USERADJUST info = (PSM_INFO_USERADJUST)(object)param;
                err = PSMSDKLib.PSM_SetUserAdjustInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_GAP, ref info);
            }
            if (id == PSM_INFO_ID.PSM_INFO_ID_PF && typeof(T) == typeof(PSM_INFO_USERADJUST))
            {
                PSM_INFO_USERADJUST info = (PSM_INFO_USERADJUST)(object)param;
                err = PSMSDKLib.PSM_SetUserAdjustInformation(printerHandle, PSM_INFO_ID.PSM_INFO_ID_PF, ref info);
            }

            return err;
        }

        #endregion

        /// <summary>
        /// Forwards to PSM_PreparePrint and returns its code unchanged.
        /// </summary>
        public PSMERROR PreparePrint(IntPtr printerHandle)
        {
            return PSMSDKLib.PSM_PreparePrint(printerHandle);
        }
        #region Print

        /// <summary>
        /// Runs the sequence BeginJob, one request per image path, then EndJob, with the caller's
        /// unmanaged settings pointer and the Ex completion callback from its GC handle. With
        /// isCentering, PSM_PrintRequest is used and drawRect is ignored; otherwise
        /// PSM_PrintRequestRect draws at drawOrigin. An empty image list begins and ends a job with
        /// no requests.
        /// </summary>
        public PSMERROR PrintJob(IntPtr printerHandle, string printerName, IList<UtilImage.ImageInfo> printImages, bool isCentering, Point drawOrigin, IntPtr printSettings, out UInt32 jobID)
        {
            PSMERROR err = PSMERROR.PSMERROR_NO_ERROR;
            jobID = 0;
            IntPtr pReserved = new IntPtr();

            PSMRect drawRect = new PSMRect();
            // Only the origin comes from drawOrigin, and right and bottom stay 0. For example,
            // drawOrigin (120, 40) gives left 120, top 40, right 0, bottom 0.
            if (!isCentering)
            {
                drawRect.nLeft = drawOrigin.X;
                drawRect.nTop = drawOrigin.Y;
                drawRect.nRight = 0;
                drawRect.nBottom = 0;
            }


            IntPtr hPrintSetting = IntPtr.Zero;
            IntPtr pNotifyPrintComplete = IntPtr.Zero;
            IntPtr notifyFinish = IntPtr.Zero;

            PSM_NOTIFYPRINTCOMPLETION_EX notifyPrintCompleteEx = hNotifyPrintCompleteEx.Target as PSM_NOTIFYPRINTCOMPLETION_EX;


            //BeginJob
            err = PSMSDKLib.PSM_BeginJob(printerHandle, printSettings, ref hPrintSetting, notifyPrintCompleteEx, pNotifyPrintComplete, notifyFinish);
            // If BeginJob fails, no job was created, so the method returns without EndJob and
            // jobID stays 0.
            if (err != PSMERROR.PSMERROR_NO_ERROR)
            {
                return err;
            }

            // The handle written by BeginJob becomes the job id, cast to UInt32. The same value
            // goes to every request and to EndJob, and it is what CancelJob expects.
            jobID = (UInt32)hPrintSetting;
            IntPtr pParam = IntPtr.Zero;
            PSMSDK.PSMSDKWrapper.Define.PSM_PRINT_IMAGE_SOURCE imgSourceType = PSMSDK.PSMSDKWrapper.Define.PSM_PRINT_IMAGE_SOURCE.PSM_PRINT_IMAGE_SOURCE_FILE;
            // Each request prints one copy with the file source type, and the optional-draw
            // callback comes from its GC handle.
            int nCopyCount = 1;
            PSM_OPTIONAL_PRINT_DRAW optionalDraw = hNotifyPrintDraw.Target as PSM_OPTIONAL_PRINT_DRAW;

            for (int i = 0; i < printImages.Count; i++)
            {
                // The path is copied into unmanaged memory for this one request and freed right
                // after the call, before the error check, so a failing request still releases it.
                IntPtr pFilepathStr = Marshal.StringToHGlobalAuto(printImages[i].Path);

                if (isCentering)
                {
                    err = PSMSDKLib.PSM_PrintRequest(printerHandle, jobID, imgSourceType, pFilepathStr, pReserved, nCopyCount, ref pParam, pReserved, false, optionalDraw, IntPtr.Zero);
                }
                else
                {
                    err = PSMSDKLib.PSM_PrintRequestRect(printerHandle, jobID, imgSourceType, pFilepathStr, ref drawRect, nCopyCount, ref pParam, pReserved, false, optionalDraw, IntPtr.Zero);
                }

                Marshal.FreeHGlobal(pFilepathStr);

                // A failed request ends the job with PSM_EndJob, whose result is discarded. The
                // request's error is returned, and the remaining images are not sent.
                if (err != PSMERROR.PSMERROR_NO_ERROR)
                {
                    //cancel job
                    PSMSDKLib.PSM_EndJob(printerHandle, jobID);
                    return err;
                }
            }
            //EndJob
            err = PSMSDKLib.PSM_EndJob(printerHandle, jobID);
            return err;
        }

        /// <summary>
        /// Stream version of the overload above: a single request sends the whole IStream with the
        /// stream source type. It follows the same begin, request, end order, the same centering
        /// rule and the same early EndJob on failure.
        /// </summary>
        public PSMERROR PrintJob(IntPtr printerHandle, string printerName, IStream imageStream, bool isCentering, Point drawOrigin, IntPtr printSettings, out UInt32 jobID)
        {
            PSMERROR err = PSMERROR.PSMERROR_NO_ERROR;
            jobID = 0;
            IntPtr pReserved = new IntPtr();

            PSMRect drawRect = new PSMRect();
            if (!isCentering)
            {
                drawRect.nLeft = drawOrigin.X;
                drawRect.nTop = drawOrigin.Y;
                drawRect.nRight = 0;
                drawRect.nBottom = 0;
            }

            IntPtr hPrintSetting = IntPtr.Zero;
            IntPtr pNotifyPrintComplete = IntPtr.Zero;
            IntPtr notifyFinish = IntPtr.Zero;

            PSM_NOTIFYPRINTCOMPLETION_EX notifyPrintCompleteEx = hNotifyPrintCompleteEx.Target as PSM_NOTIFYPRINTCOMPLETION_EX;

            //BeginJob
            err = PSMSDKLib.PSM_BeginJob(printerHandle, printSettings, ref hPrintSetting, notifyPrintCompleteEx, pNotifyPrintComplete, notifyFinish);
            if (err != PSMERROR.PSMERROR_NO_ERROR)
            {
                return err;
            }

            jobID = (UInt32)hPrintSetting;
            IntPtr pParam = IntPtr.Zero;
            PSMSDK.PSMSDKWrapper.Define.PSM_PRINT_IMAGE_SOURCE imgSourceType = PSMSDK.PSMSDKWrapper.Define.PSM_PRINT_IMAGE_SOURCE.PSM_PRINT_IMAGE_SOURCE_STREAM;
            int nCopyCount = 1;
            PSM_OPTIONAL_PRINT_DRAW optionalDraw = hNotifyPrintDraw.Target as PSM_OPTIONAL_PRINT_DRAW;

            if (isCentering)
            {
                // The _forStream entry points take the IStream directly, so no unmanaged string is
                // allocated here.
                err = PSMSDKLib.PSM_PrintRequest_forStream(printerHandle, jobID, imgSourceType, imageStream, pReserved, nCopyCount, ref pParam, pReserved, false, optionalDraw, IntPtr.Zero);
            }
            else
            {
                err = PSMSDKLib.PSM_PrintRequestRect_forStream(printerHandle, jobID, imgSourceType, imageStream, ref drawRect, nCopyCount, ref pParam, pReserved, false, optionalDraw, IntPtr.Zero);
            }


            if (err != PSMERROR.PSMERROR_NO_ERROR)
            {
                //cancel job
                PSMSDKLib.PSM_EndJob(printerHandle, jobID);
                return err;
            }

            //EndJob
            err = PSMSDKLib.PSM_EndJob(printerHandle, jobID);
            return err;
        }

        /// <summary>
        /// Uses the Ex entry points. The caller's job settings go by ref, and fixed extended
        /// settings (gray adjustment skipped, ink duty 0) and page settings (draw option 0,
        /// vertical orientation) are built here. Success and failure both end with PSM_EndJobEx and
        /// not PSM_EndJob.
        /// </summary>
        public PSMERROR PrintJobEx(IntPtr printerHandle, string printerName, IStream imageStream, bool isCentering, Point drawOrigin, ref PSM_PRINTSETTING_JOB printSettings, out UInt32 jobID)
        {
            PSMERROR err = PSMERROR.PSMERROR_NO_ERROR;
            jobID = 0;
            IntPtr pReserved = new IntPtr();
            IntPtr hPrintSetting2 = IntPtr.Zero;

            PSMRect drawRect = new PSMRect();
            if (!isCentering)
            {
                drawRect.nLeft = drawOrigin.X;
                drawRect.nTop = drawOrigin.Y;
                drawRect.nRight = 0;
                drawRect.nBottom = 0;
            }

            PSM_PRINTSETTING_JOB_EX printSettingEx = new PSM_PRINTSETTING_JOB_EX();
            // The nStructureSize fields here and in the page settings are set to the marshalled
            // size of their struct before the SDK receives them.
            printSettingEx.nStructureSize = Marshal.SizeOf(typeof(PSM_PRINTSETTING_JOB_EX));
            printSettingEx.bGrayAdjustSkip = true;
            printSettingEx.nInkDuty = 0;
            PSM_NOTIFYPRINTCOMPLETION_EX notifyPrintCompleteEx = hNotifyPrintCompleteEx.Target as PSM_NOTIFYPRINTCOMPLETION_EX;
            //BeginJob
            err = PSMSDKLib.PSM_BeginJobEx(printerHandle, ref printSettings, ref hPrintSetting2, notifyPrintCompleteEx, ref printSettingEx);
            // A failed BeginJobEx returns at once, with no job to end and jobID still 0.
            if (err != PSMERROR.PSMERROR_NO_ERROR)
            {
                return err;
            }

            jobID = (UInt32)hPrintSetting2;
            IntPtr pParam = IntPtr.Zero;
            PSM_PRINTSETTING_PAGE printSettingsPage = new PSM_PRINTSETTING_PAGE();
            printSettingsPage.nStructureSize = Marshal.SizeOf(typeof(PSM_PRINTSETTING_PAGE));
            printSettingsPage.nDrawOption = 0;
            printSettingsPage.nImageOrientation = (int)PSM_ORIENTATION_TYPE.ORIENTATION_VERTICAL;

            //PrintJob
            PSM_PRINT_IMAGE_SOURCE imgSourceType = PSM_PRINT_IMAGE_SOURCE.PSM_PRINT_IMAGE_SOURCE_STREAM;
            int nCopyCount = 1;

            if (isCentering)
            {
                // The Ex request passes 0 in the slot after the reserved pointer, one copy, and
                // the page settings built above.
                err = PSMSDKLib.PSM_PrintRequestEx_forStream(printerHandle, jobID, imgSourceType, imageStream, pReserved, 0, nCopyCount, ref pParam, ref printSettingsPage);
            }
            else
            {
                err = PSMSDKLib.PSM_PrintRequestExRect_forStream(printerHandle, jobID, imgSourceType, imageStream, ref drawRect, 0, nCopyCount, ref pParam, ref printSettingsPage);
            }
            if (err != PSMERROR.PSMERROR_NO_ERROR)
            {
                //cancel job
                PSMSDKLib.PSM_EndJobEx(printerHandle, jobID, pReserved);
                return err;
            }

            //EndJob
            err = PSMSDKLib.PSM_EndJobEx(printerHandle, jobID, pReserved);
            return err;
        }

        /// <summary>
        /// Like PrintJobEx, but the caller supplies the extended job settings and the page
        /// settings, and there is no draw rect: the image always goes through
        /// PSM_PrintRequestEx_forStream.
        /// </summary>
        public PSMERROR PrintJobEx4ColorAdjust(IntPtr printerHandle, IStream imageStream,
                                                ref PSM_PRINTSETTING_JOB printSettings,
                                                ref PSM_PRINTSETTING_JOB_EX jobsettingex,
                                                ref PSM_PRINTSETTING_PAGE pagesetting, out UInt32 jobID)
        {
            PSMERROR err = PSMERROR.PSMERROR_NO_ERROR;
            jobID = 0;
            IntPtr pReserved = new IntPtr();
            IntPtr hPrintSetting2 = IntPtr.Zero;

            PSM_NOTIFYPRINTCOMPLETION_EX notifyPrintCompleteEx = hNotifyPrintCompleteEx.Target as PSM_NOTIFYPRINTCOMPLETION_EX;
            //BeginJob
            err = PSMSDKLib.PSM_BeginJobEx(printerHandle, ref printSettings, ref hPrintSetting2, notifyPrintCompleteEx, ref jobsettingex);
            if (err != PSMERROR.PSMERROR_NO_ERROR)
            {
                return err;
            }

  
            jobID = (UInt32)hPrintSetting2;
            IntPtr pParam = IntPtr.Zero;
      
            //PrintJob
            PSM_PRINT_IMAGE_SOURCE imgSourceType = PSM_PRINT_IMAGE_SOURCE.PSM_PRINT_IMAGE_SOURCE_STREAM;
            int nCopyCount = 1;

           // A failed request ends the job with PSM_EndJobEx, discards that result, and returns
           // the request's error.
           err = PSMSDKLib.PSM_PrintRequestEx_forStream(printerHandle, jobID, imgSourceType, imageStream, pReserved, 0, nCopyCount, ref pParam, ref pagesetting);
            if (err != PSMERROR.PSMERROR_NO_ERROR)
            {
                //cancel job
                PSMSDKLib.PSM_EndJobEx(printerHandle, jobID, pReserved);
                return err;
            }

           err = PSMSDKLib.PSM_EndJobEx(printerHandle, jobID, pReserved);
            return err;
        }

        /// <summary>
        /// File version of the overload above. The path is marshalled to unmanaged memory for the
        /// single PSM_PrintRequestEx call and freed before its result is checked.
        /// </summary>
        public PSMERROR PrintJobEx4ColorAdjust(IntPtr printerHandle, string printfile, 
                                                ref PSM_PRINTSETTING_JOB printSettings,
                                                ref PSM_PRINTSETTING_JOB_EX jobsettingex,
                                                ref PSM_PRINTSETTING_PAGE pagesetting, out UInt32 jobID)
        {
            PSMERROR err;
            jobID = 0;
            IntPtr pReserved = new IntPtr();
            IntPtr hPrintSetting2 = IntPtr.Zero;

            PSM_NOTIFYPRINTCOMPLETION_EX notifyPrintCompleteEx = hNotifyPrintCompleteEx.Target as PSM_NOTIFYPRINTCOMPLETION_EX;
            //BeginJob
            err = PSMSDKLib.PSM_BeginJobEx(printerHandle, ref printSettings, ref hPrintSetting2, notifyPrintCompleteEx, ref jobsettingex);
            if (err != PSMERROR.PSMERROR_NO_ERROR)
            {
                return err;
            }

            jobID = (UInt32)hPrintSetting2;
            IntPtr pParam = IntPtr.Zero;

            //PrintJob
            PSM_PRINT_IMAGE_SOURCE imgSourceType = PSM_PRINT_IMAGE_SOURCE.PSM_PRINT_IMAGE_SOURCE_FILE;
            int nCopyCount = 1;

            IntPtr pFilepathStr = Marshal.StringToHGlobalAuto(printfile);
            err = PSMSDKLib.PSM_PrintRequestEx(printerHandle, jobID, imgSourceType, 
                                            pFilepathStr, pReserved, 0, nCopyCount, ref pParam, ref pagesetting);
            Marshal.FreeHGlobal(pFilepathStr);
            if (err != PSMERROR.PSMERROR_NO_ERROR)
            {
                //cancel job
                PSMSDKLib.PSM_EndJobEx(printerHandle, jobID, pReserved);
                return err;
            }

            err = PSMSDKLib.PSM_EndJobEx(printerHandle, jobID, pReserved);
            return err;
        }

        /// <summary>
        /// Forwards to PSM_CancelJob. jobID is the value a PrintJob method returned through its out
        /// parameter.
        /// </summary>
        public PSMERROR CancelJob(IntPtr printerHandle, UInt32 jobID)
        {
            //CancelJob
            return PSMSDKLib.PSM_CancelJob(printerHandle, jobID);
        }
        #endregion

        #region MaintenancePrinter
        /// <summary>
        /// maintenanceInfo is unboxed to the struct that maintenanceID requires. Passing a different T
        /// for that id throws InvalidCastException. Ids that fall to the final branch ignore
        /// maintenanceInfo, so any T works for them.
        /// </summary>
        public PSMERROR MaintenancePrinter<T>(IntPtr printerHandle, PSM_MAINTENANCEID maintenanceID, T maintenanceInfo = default(T))
        {
            PSMERROR err = PSMERROR.PSMERROR_NO_ERROR;
            IntPtr pReserved = IntPtr.Zero;
            // Cleaning, nozzle check and gap or paper-feed adjust each cast maintenanceInfo to
            // their own struct and pass a zero reserved pointer as the last argument.
            if (maintenanceID == PSM_MAINTENANCEID.PSM_MAINTENANCE_ID_CLEANING)
            {
                PSM_MAINTENANCE_CLEANING cleanInfo = (PSM_MAINTENANCE_CLEANING)(object)maintenanceInfo;
                err = PSMSDKLib.PSM_PerformCleaning(printerHandle, maintenanceID, ref cleanInfo, pReserved);
            }
            else if (maintenanceID == PSM_MAINTENANCEID.PSM_MAINTENANCE_ID_AUTOCLEANING || //autocleaning
                     maintenanceID == PSM_MAINTENANCEID.PSM_MAINTENANCE_ID_AUTONOZZLECHECK//auto nozzle check
                     )
            {
                PSM_MAINTENANCE_AUTOCLEANING info = (PSM_MAINTENANCE_AUTOCLEANING)(object)maintenanceInfo;
                // Auto cleaning and auto nozzle check share one input struct type. The shared
                // result buffer is overwritten with a fresh struct before each call; the SDK's
                // results stay in that buffer, and this method does not read or return them.
                Marshal.StructureToPtr(new PSM_MAINTENANCE_RETURN_AUTONOZZLECHECK(), pAutoNozzleCheckReturn, true);
                err = PSMSDKLib.PSM_PerformAutoCleaning(printerHandle, maintenanceID, ref info, pAutoNozzleCheckReturn);
            }
            else if (maintenanceID == PSM_MAINTENANCEID.PSM_MAINTENANCE_ID_STATUSSHEET)//status sheet
            {
                var status = new PSM_MAINTENANCE_RETURN_STATUSSHEET();
                // Only the status-sheet result gets its size field set, before it is written into
                // the status-sheet buffer that goes to the SDK.
                status.unStructureSize = (UInt32)Marshal.SizeOf(typeof(PSM_MAINTENANCE_RETURN_STATUSSHEET));
                Marshal.StructureToPtr(status, pStatusSheetReturn, true);
                err = PSMSDKLib.PSM_PerformStatusSheet(printerHandle, maintenanceID, pReserved, pStatusSheetReturn);

            }
            else if (maintenanceID == PSM_MAINTENANCEID.PSM_MAINTENANCE_ID_NOZZLECHECK)//nozzle check
            {
                PSM_MAINTENANCE_NOZZLECHECK info = (PSM_MAINTENANCE_NOZZLECHECK)(object)maintenanceInfo;
                err = PSMSDKLib.PSM_PerformNozzleCheck(printerHandle, maintenanceID, ref info, pReserved);
            }
            else if (maintenanceID == PSM_MAINTENANCEID.PSM_MAINTENANCE_ID_GAPPRINT ||//gap
                maintenanceID == PSM_MAINTENANCEID.PSM_MAINTENANCE_ID_PFPRINT//paper feed
                )
            {
                PSM_MAINTENANCE_PRINTERADJUST info = (PSM_MAINTENANCE_PRINTERADJUST)(object)maintenanceInfo;
                err = PSMSDKLib.PSM_PerformPrinterAdjust(printerHandle, maintenanceID, ref info, pReserved);
            }
            else
            {
                // Every other id goes to PSM_PerformMaintenance with both extra pointers zero, so
                // maintenanceInfo is not read.
                err = PSMSDKLib.PSM_PerformMaintenance(printerHandle, maintenanceID, pReserved, pReserved);
            }
            return err;
        }

        #endregion

        #region Firmware Update
        public PSMERROR UpdatePrinterFirmware(IntPtr printerHandle, string firmFilePath)
        {
            // A path that does not exist at call time returns PSMERROR_PARAMETER without touching
            // the printer.
            if (!System.IO.File.Exists(firmFilePath))
            {
                return PSMERROR.PSMERROR_PARAMETER;
            }

            IntPtr bReserved = IntPtr.Zero;
            PSM_MAINTENANCE_FIRMWAREUPDATE_FILE pParam = new PSM_MAINTENANCE_FIRMWAREUPDATE_FILE();
            // The struct carries its marshalled size and the file path, and goes to the file-based
            // firmware-update call under the firmware-update-file maintenance id.
            pParam.unStructureSize = (uint)Marshal.SizeOf(typeof(PSM_MAINTENANCE_FIRMWAREUPDATE_FILE));
            pParam.szFilePath = firmFilePath;

            return PSMSDKLib.PSM_PerformMaintenanceFirmUpdateWithFile(printerHandle, PSM_MAINTENANCEID.PSM_MAINTENANCE_ID_FIRMWAREUPDATE_FILE, ref pParam, bReserved);
        }
        #endregion

        /// <summary>
        /// With enhancedVersion true (the default), the event code and the button reply go to
        /// PSM_ResetEventEx. With false, the older PSM_ResetEvent gets only the event code, and
        /// buttonType is ignored.
        /// </summary>
        public PSMERROR ResetEvent(IntPtr printerHandle, int eventCode, PSM_REPLY_BUTTON buttonType, bool enhancedVersion = true)
        {
            PSMERROR err = PSMERROR.PSMERROR_NO_ERROR;

            if(enhancedVersion)
            {
                err = PSMSDKLib.PSM_ResetEventEx(printerHandle, eventCode, buttonType);
            }
            else
            {
                err = PSMSDKLib.PSM_ResetEvent(printerHandle, eventCode);
            }

            return err;
        }

        //System log
        public PSMERROR GetSystemLog(string filePath)
        {
            //format the PSM_SYSINFO_LOG argument
            PSM_SYSINFO_LOG info = new PSM_SYSINFO_LOG();
            // The mask ORs the data bit, all three length bits and the zip bit into one value.
            // SavePATH sends filePath as given, so that is where the SDK is asked to write the
            // log.
            info.StructureSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(PSM_SYSINFO_LOG));
            info.LogTypeBits = (uint)(PSM_LOG_BITS.PSM_LOG_DATA
                | PSM_LOG_BITS.PSM_LOG_LENGTH_SHORT
                | PSM_LOG_BITS.PSM_LOG_LENGTH_MID
                | PSM_LOG_BITS.PSM_LOG_LENGTH_LONG
                | PSM_LOG_BITS.PSM_LOG_ZIP);
            info.SavePATH = filePath;
            IntPtr bReserved = IntPtr.Zero;

            return PSMSDKLib.PSM_GetSystemLog(PSM_SYSINFO_ID.PSM_SYSINFO_ID_LOG, ref info, bReserved);
        }

        /// <summary>
        /// Sends the LCID of the calling thread's current UI culture. Because the constructor calls
        /// this, the first thread to read Instance sets the language unless it is called again
        /// later. The restricted SDK version gets PSMERROR_PARAMETER with no SDK call.
        /// </summary>
        public PSMERROR SetSystemLang()
        {
            var err = PSMERROR.PSMERROR_PARAMETER;
            if (String.Compare(SDKVersion, D700SDKVERSION) != 0)
            {
                //D700用SDKでない場合のみ
                int lcid = System.Threading.Thread.CurrentThread.CurrentUICulture.LCID;
                PSM_SYSINFO_LANGUAGE param = new PSM_SYSINFO_LANGUAGE();
                param.StructureSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(PSM_SYSINFO_LANGUAGE));
                param.lcid = lcid;

                err = PSMSDKLib.PSM_SetSystemLcid(PSM_SYSINFO_ID.PSM_SYSINFO_ID_LCID, ref param);
            }
            return err;
        }
    }
}
