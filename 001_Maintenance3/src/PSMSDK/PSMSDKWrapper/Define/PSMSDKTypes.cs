/*
 * Defines the managed side of a native printer SDK's interface: int-based enums for settings,
 * states and selectors, structs laid out field by field for P/Invoke marshalling, and StdCall
 * delegate types that native code calls back with completion and change information. C# structs
 * default to sequential layout, so field order, field types and every MarshalAs SizeConst together
 * fix the byte offsets native code reads. Adding, removing or resizing a field shifts every field
 * after it. Structs carrying strings declare CharSet.Unicode, so their ByValTStr fields become
 * inline UTF-16 buffers of SizeConst characters.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using System.Xml.Serialization;

using System.Drawing.Printing;



namespace PSMSDK.PSMSDKWrapper
{
    namespace Define
    {
        /// <summary>
        /// Three comparison outcomes plus UNKNOWN at -1. default(PSM_FIRMWARE_VERSION) is SAME, not
        /// UNKNOWN, because SAME holds zero.
        /// </summary>
        public enum PSM_FIRMWARE_VERSION
        {
            PSM_FIRMWARE_VERSION_UNKNOWN = -1,
            PSM_FIRMWARE_VERSION_SAME = 0,
            PSM_FIRMWARE_VERSION_OLD = 1,
            PSM_FIRMWARE_VERSION_NEW = 2,
        }

        public enum PSM_FIRSTPRINT
        {
            PSM_FIRSTPRINT_OFF = 0,
            PSM_FIRSTPRINT_ON = 1,
        }

        /// <summary>
        /// NO holds zero even though YES is declared first, so a zero-filled field such as
        /// PSM_INFO_PRINTER_LIFE.nIsPrinterLifeEnd reads as NO. NOTIFY_ONLY (2) is a third state,
        /// so the value cannot be treated as a bool.
        /// </summary>
        public enum PSM_FLAG
        {
            PSM_FLAG_YES = 1,
            PSM_FLAG_NO = 0,
            PSM_FLAG_NOTIFY_ONLY = 2,
        }

        /// <summary>
        /// Bits combine with |; for example NOTIFY_PCREBOOT | PRINT_MANAGER gives 5. No member
        /// holds zero, so ToString on an empty mask prints "0".
        /// </summary>
        [Flags]
        public enum PSM_FUNCTION_FLAG
        {
            PSM_FUNCTION_NOTIFY_PCREBOOT = 1,
            PSM_FUNCTION_ORGANIZE_PRINTER = 2,
            PSM_FUNCTION_PRINT_MANAGER = 4,
        }

        /// <summary>
        /// Only even offsets from -6 to +6 have names. An int such as 3 still casts to PSM_GAP
        /// without error, and Enum.IsDefined is what tells it apart from a named step.
        /// </summary>
        public enum PSM_GAP
        {
            PSM_GAP_MINUS6 = -6,
            PSM_GAP_MINUS4 = -4,
            PSM_GAP_MINUS2 = -2,
            PSM_GAP_ZERO = 0,
            PSM_GAP_PLUS2 = 2,
            PSM_GAP_PLUS4 = 4,
            PSM_GAP_PLUS6 = 6,
        }

        /// <summary>
        /// Three plain ints with no MarshalAs, so the marshalled size is 12 bytes. Gap is typed int
        /// rather than PSM_GAP, so any int fits.
        /// </summary>
        public struct PSM_GAPINFO
        {
            public int PaperType;
            public int Quality;
            public int Gap;
        }

        /// <summary>
        /// ON holds zero and OFF one, the reverse of PSM_HEATERCONTROL where DISABLE is zero. So
        /// default(PSM_HEATER) is ON while default(PSM_HEATERCONTROL) is DISABLE.
        /// </summary>
        public enum PSM_HEATER
        {
            PSM_HEATER_ON = 0,
            PSM_HEATER_OFF = 1,
        }

        public enum PSM_HEATERCONTROL
        {
            PSM_AUTO_HEATER_DISABLE = 0,
            PSM_AUTO_HEATER_ENABLE = 1,
        }

        public enum PSM_HEATER_STATUS
        {
            PSM_HEATER_STATUS_ERROR = 0,
            PSM_HEATER_STATUS_OFF = 1,
            PSM_HEATER_STATUS_SUITABLE = 2,
            PSM_HEATER_STATUS_WARMUP = 3,
        }

        /// <summary>
        /// A bool field with no MarshalAs marshals as a 4-byte Win32 BOOL, so the layout is uint,
        /// 4-byte bool, int: 12 bytes.
        /// </summary>
        public struct PSM_INFO_CENTERINGPRINT
        {
            public uint unStructureSize;
            public bool bEnable;
            public int eCentering;
        }

        /// <summary>
        /// SizeConst on a ByValTStr counts characters, and with CharSet.Unicode each takes two
        /// bytes, so szInkName occupies 256 bytes inline. A longer managed string is cut to 127
        /// characters so the terminating null fits.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PSM_INFO_CSIC
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szInkName;
            public int nRemain;
            public PSM_INFO_DATE stBeginDate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szTCode;
            public PSM_CSIC_TYPE eCSICType;
            /// <summary>
            /// A ByValArray must hold SizeConst elements when marshalled to native memory. A
            /// shorter managed array makes marshalling throw ArgumentException, so a caller filling
            /// this struct allocates new byte[32].
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] Reserve;
        }

        public struct PSM_INFO_FIRSTPRINT
        {
            public uint unStructureSize;
            public int eFIRSTPRINT;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PSM_INFO_HARDWARE
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szDeviceID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szSerial;
            public PSM_INFO_DATE stInitialFillDate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string szHeadID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szIPAddress;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szSubnetMask;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szGateWayAddress;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] Reserve;
        }

        public struct PSM_INFO_HEATER
        {
            public int eHeater;
        }

        public struct PSM_INFO_HEATERCONTROL
        {
            public int eHeaterControl;
        }

        /// <summary>
        /// Selector values are not contiguous: 13 jumps to 20, 20 to 100, 112 to 1000, and 111 has
        /// no member. Code must not walk the range by incrementing or size an array by the largest
        /// value.
        /// </summary>
        public enum PSM_INFO_ID
        {
            PSM_INFO_ID_PRINTER = 0,
            PSM_INFO_ID_FIRMWAREVERSION = 1,
            PSM_INFO_ID_PAPER = 2,
            PSM_INFO_ID_INKCARTRIDGE = 3,
            PSM_INFO_ID_MAINTENANCETANK = 4,
            PSM_INFO_ID_BUZZER = 5,
            PSM_INFO_ID_ENERGYSAVING = 6,
            PSM_INFO_ID_TOTALNUMBERPRINT = 7,
            PSM_INFO_ID_GAP = 8,
            PSM_INFO_ID_PACK1 = 9,
            PSM_INFO_ID_PF = 10,
            PSM_INFO_ID_PRINTER_LIFE = 11,
            PSM_INFO_ID_PACK2 = 12,
            PSM_INFO_ID_HEATERCONTROL = 13,
            PSM_INFO_ID_FIRSTPRINT = 20,
            PSM_INFO_ID_PERIODNOZZLECHECK = 100,
            PSM_INFO_ID_MEDIATABLE = 101,
            PSM_INFO_ID_HEATER = 102,
            PSM_INFO_ID_PF_EX = 103,
            PSM_INFO_ID_GAP_EX = 104,
            PSM_INFO_ID_PAPER_EX = 105,
            PSM_INFO_ID_STM = 106,
            PSM_INFO_ID_CSIC = 107,
            PSM_INFO_ID_CSIC_TCODE = 108,
            PSM_INFO_ID_NOTIFY_PAPERERROR = 109,
            PSM_INFO_ID_PAPERREMAIN_MANAGEMENT = 110,
            PSM_INFO_ID_CENTERINGPRINT = 112,
            PSM_INFO_ID_ERROR_HISTORY_NORMAL = 1000,
            PSM_INFO_ID_ERROR_HISTORY_FATAL = 1001,
            PSM_INFO_ID_PAPERSOURCE = 1010,
            PSM_INFO_ID_PAPERSETTING = 1100,
            PSM_INFO_ID_RESTOREDATA = 1200,
        }

        /// <summary>
        /// Eight ints marshalled inline as 32 bytes, the same count as PSM_INK_ID's members 0 to 7.
        /// When read back from native memory the marshaler allocates an 8-element array.
        /// </summary>
        public struct PSM_INFO_INKCARTRIDGE
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public int[] InkRemainingAmount;
        }

        public struct PSM_INFO_MAINTENANCETANK
        {
            public int MaintenanceTank;
        }

        /// <summary>
        /// The two bools marshal as 4-byte BOOLs and each remaining field takes 4 bytes, giving 20
        /// bytes in total.
        /// </summary>
        public struct PSM_INFO_NOTIFY_PAPERERROR
        {
            public uint unStructureSize;
            public PSM_NOTIFY_TYPE eNotify;
            public bool bSize;
            public PSM_NOTIFY_CUSTOM_TYPE eHagakiOrientation;
            public bool bHagakiType;
        }

        /// <summary>
        /// PSM_INFO_PAPER_2 begins with these same three ints in the same order, so the first 12
        /// bytes of both layouts line up.
        /// </summary>
        public struct PSM_INFO_PAPER
        {
            public int PaperType;
            public int PaperRemaining;
            public int PaperWidth;
        }

        public struct PSM_INFO_PAPERREMAIN_MANAGEMENT
        {
            public uint unStructureSize;
            public PSM_PAPERSOURCE_TYPE ePaperSource;
            public bool bEnable;
        }

        /// <summary>
        /// unStructureSize is int here where the other structs use uint; both are 4 bytes, so the
        /// offsets of later fields are unaffected.
        /// </summary>
        public struct PSM_INFO_PAPERSETTING
        {
            public int unStructureSize;
            public PSM_PAPERSOURCE_TYPE ePaperSource;
            public int nPaperType;
            public int nPaperRemain;
            public int nPaperSize;
            public int nPaperWidth;
            public int nPaperLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public byte[] Reserve;
        }

        public struct PSM_INFO_PAPERSOURCE
        {
            public PSM_PAPERSOURCE_TYPE ePaperSource;
            public bool bPaperRemain;
            public int nPaperRemain;
            public int nPaperType;
            public int nPaperSize;
            public int nPaperWidth;
            public int nPaperLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] Reserve;
        }

        /// <summary>
        /// PaperTypeName is a 64-character UTF-16 buffer of 128 bytes, followed by 20 reserve
        /// bytes, so the struct marshals to 12 + 128 + 20 = 160 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PSM_INFO_PAPER_2
        {
            public int PaperType;
            public int PaperRemaining;
            public int PaperWidth;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string PaperTypeName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public byte[] Reserve;
        }

        /// <summary>
        /// Layout: a 128-byte roll string, a 4-byte BOOL, two more 128-byte strings, then 32
        /// reserve bytes, 420 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PSM_INFO_PRINTERSETINGS
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string szMediaTypeRoll;
            public bool bRemainSetting;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string szMediaTypeManual;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string szMediaTypeASF;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] Reserve;
        }

        public struct PSM_INFO_PRINTER_LIFE
        {
            public PSM_FLAG nIsPrinterLifeEnd;
        }

        public struct PSM_INFO_STM
        {
            public int STM;
        }

        public struct PSM_INFO_TOTALNUMBERPRINT
        {
            public uint TotalNumberPrint;
        }

        public struct PSM_INFO_USERADJUST
        {
            public uint unStructureSize;
            public int nPaperType;
            public int nValue1;
            public int nValue2;
            public int nValue3;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public byte[] Reserve;
        }

        /// <summary>
        /// PrinterHandle is an IntPtr, so its width, and every offset after it, differs between
        /// 32-bit and 64-bit processes. The process and the native library it loads share one
        /// bitness.
        /// </summary>
        public struct PSM_INITIALIZECOMPLETEINFO
        {
            public IntPtr PrinterHandle;
            public uint InitializeFlag;
            public PSM_COMPLETION Result;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] Reserve;
        }

        /// <summary>
        /// Not marked [Flags], yet the nonzero members are distinct bits (1, 2, 4, 128). They still
        /// combine with |: STATUSMONITOR_OFF | NO_FIRMWARE_UPDATE gives 129, which ToString prints
        /// as "129". STANDARD is zero and adds no bit.
        /// </summary>
        public enum PSM_INITIALIZE_FLAG : ushort
        {
            PSM_INIT_STANDARD = 0,
            PSM_INIT_PREPAREPRINT_NOZZLECHECK_OFF = 2,
            PSM_INIT_PREPAREPRINT_NOZZLECHECK_ON = 4,
            PSM_INIT_STATUSMONITOR_OFF = 1,
            PSM_INIT_NO_FIRMWARE_UPDATE = 128,
        }

        public enum PSM_INK_ID
        {
            PSM_INK_ID_YELLOW = 0,
            PSM_INK_ID_LIGHTCYAN = 1,
            PSM_INK_ID_CYAN = 2,
            PSM_INK_ID_LIGHTMAGENTA = 3,
            PSM_INK_ID_BLACK = 4,
            PSM_INK_ID_MAGENTA = 5,
            PSM_INK_ID_RESERVED1 = 6,
            PSM_INK_ID_RESERVED2 = 7,
        }

        /// <summary>
        /// Three exclusive states, not bits. Zero is UNLOCKED, so an unset variable of this type
        /// reads as unlocked.
        /// </summary>
        public enum PSM_LOCK_STATE
        {
            PSM_LOCK_STATE_UNLOCKED = 0,
            PSM_LOCK_STATE_OWNS_LOCK = 1,
            PSM_LOCK_STATE_SOMEONE_LOCKED = 2,
        }

        /// <summary>
        /// Because NONE is zero, HasFlag(PSM_LOCK_TARGET_NONE) returns true for every value;
        /// testing for no targets needs == PSM_LOCK_TARGET_NONE.
        /// </summary>
        [Flags]
        public enum PSM_LOCK_TARGET
        {
            PSM_LOCK_TARGET_NONE = 0,
            PSM_LOCK_TARGET_MAINTENANCE_TOOL = 1,
            PSM_LOCK_TARGET_PERFORM_MAINTENANCE = 2,
            PSM_LOCK_TARGET_PRINTING = 4,
            PSM_LOCK_TARGET_INITIALIZE = 8,
        }

        /// <summary>
        /// Flags backed by ushort. All five defined bits together give 31.
        /// </summary>
        [Flags]
        public enum PSM_LOGTYPE : ushort
        {
            PSM_LOG_SYSLOG = 1,
            PSM_LOG_SYSDATA = 2,
            PSM_LOG_PRINTDATA = 4,
            PSM_LOG_OSINFO = 8,
            PSM_LOG_PRINTERINFO = 16,
        }

        /// <summary>
        /// Return is a raw pointer, so the marshaler carries only the address. Whatever it points
        /// to has to be read separately, for example with Marshal.PtrToStructure.
        /// </summary>
        public struct PSM_MAINTENANCECOMPLETEINFO
        {
            public IntPtr PrinterHandle;
            public PSM_MAINTENANCEID MaintenanceID;
            public PSM_COMPLETION Result;
            public IntPtr Return;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] Reserve;
        }

        /// <summary>
        /// Values 0 to 6 and 101 to 103 form two separate runs with nothing named between them.
        /// </summary>
        public enum PSM_MAINTENANCEID
        {
            PSM_MAINTENANCE_ID_CLEANING = 0,
            PSM_MAINTENANCE_ID_NOZZLECHECK = 1,
            PSM_MAINTENANCE_ID_AUTOCLEANING = 2,
            PSM_MAINTENANCE_ID_AUTONOZZLECHECK = 3,
            PSM_MAINTENANCE_ID_GAPPRINT = 4,
            PSM_MAINTENANCE_ID_FIRMWAREUPDATE = 5,
            PSM_MAINTENANCE_ID_PFPRINT = 6,
            PSM_MAINTENANCE_ID_PRINTPRNFILE = 101,
            PSM_MAINTENANCE_ID_FIRMWAREUPDATE_FILE = 102,
            PSM_MAINTENANCE_ID_STATUSSHEET = 103,
        }

        public struct PSM_MAINTENANCE_AUTOCLEANING
        {
            public uint unStructureSize;
            public PSM_AUTOCLEANING_TYPE eCleaningType;
        }

        public struct PSM_MAINTENANCE_CLEANING
        {
            public PSM_CLEANING CleaningType;
        }

        public struct PSM_MAINTENANCE_NOZZLECHECK
        {
            public uint unStructureSize;
            public PSM_PAPERSOURCE_TYPE ePaperSource;
        }

        public struct PSM_MAINTENANCE_PRINTERADJUST
        {
            public uint unStructureSize;
            public PSM_PAPERSOURCE_TYPE ePaperSource;
            public int nPaperType;
            public int nPaperSize;
            public int nPaperLength;
        }

        public struct PSM_MAINTENANCE_RETURN_AUTONOZZLECHECK
        {
            public PSM_NOZZLECHECK Head;
        }

        /// <summary>
        /// Nested structs are marshalled inline, each by its own layout and CharSet. The two struct
        /// arrays declared ByValArray need exactly 8 and 5 elements when marshalled to native
        /// memory. stMaintenanceBox reuses the PSM_INFO_CSIC layout for one extra entry after the
        /// eight.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PSM_MAINTENANCE_RETURN_STATUSSHEET
        {
            public uint unStructureSize;
            public PSM_INFO_HARDWARE stHardWareInfo;
            public PSM_INFO_VERSION stVersionInfo;
            public PSM_INFO_PRINTERSETINGS stPrinterSettings;
            public PSM_INFO_ERRORNOTIFY stErrorNotify;
            public PSM_INFO_TOTALPRINTS stTotalPrintsInfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public PSM_INFO_CSIC[] stCSICInfo;
            public PSM_INFO_CSIC stMaintenanceBox;
            public PSM_INFO_ASFROLLER stASFRollerinfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public PSM_INFO_ERROR[] stErrHistory;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public PSM_INFO_ERROR[] stFatalErrHistory;
        }

        public enum PSM_MARGIN_TYPE
        {
            MARGIN_RETAIN = 0,
            MARGIN_STD = 1,
            MARGIN_LOW = 2,
            MARGIN_LOW2 = 3,
            MARGIN_NONE = 4,
        }

        /// <summary>
        /// Worked offsets with natural alignment: nMediaID 0, bySkew 1–7, sPaperThickness 8,
        /// sPaperFeed 10–23, sSSparam 24–37, byCutParam 38, byReserve1 39, sBiDParam 40–55,
        /// sBiDUserSetting 56–71, byAPGPosition 72, byHeaterParam 73–100, byReserve2 101–103,
        /// uBRSOffset 104–111. No padding is inserted and the struct is 112 bytes; the reserve
        /// bytes are what keep each short and uint aligned.
        /// </summary>
        public struct PSM_MEDIA_TABLE_INFO
        {
            public byte nMediaID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] bySkew;
            public short sPaperThickness;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public short[] sPaperFeed;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public short[] sSSparam;
            public byte byCutParam;
            public byte byReserve1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public short[] sBiDParam;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public short[] sBiDUserSetting;
            public byte byAPGPosition;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 28)]
            public byte[] byHeaterParam;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] byReserve2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public uint[] uBRSOffset;
        }

        /// <summary>
        /// stInfo's widest member is a uint, so it aligns to 4 and three padding bytes follow
        /// nMediaIndex. stInfo starts at offset 4 and the whole request is 116 bytes.
        /// </summary>
        public struct PSM_MEDIA_TABLE_REQUEST
        {
            public byte nMediaIndex;
            public PSM_MEDIA_TABLE_INFO stInfo;
        }

        /// <summary>
        /// Each callback type here is StdCall. A delegate instance handed to native code must stay
        /// referenced from managed code for as long as native code may call it; otherwise the
        /// garbage collector can reclaim it and the later callback fails.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void PSM_NOTIFYEVENT(ref PSM_EVENTINFO inNotifyInfo);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void PSM_NOTIFYINITIALIZECOMPLETION(ref PSM_INITIALIZECOMPLETEINFO inNotifyInfo);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void PSM_NOTIFYMAINTENANCECOMPLETION(ref PSM_MAINTENANCECOMPLETEINFO inNotifyInfo);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void PSM_NOTIFYPRINTCOMPLETION(ref PSM_PRINTCOMPLETIONINFO inNotifyInfo);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void PSM_NOTIFYPRINTCOMPLETION_EX(ref PSM_PRINTCOMPLETIONINFO_EX inNotifyInfo);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void PSM_NOTIFYSTATECHANGE(PSM_STATE_CHANGE_OBJECT in_eChangeObject, ref PSM_PRINTER_STATE_CHANGE_INFO in_pChangeInfo);

        public enum PSM_NOTIFY_CUSTOM_TYPE
        {
            PSM_NOTIFY_CUSTOM_OFF = 0,
            PSM_NOTIFY_CUSTOM_FIRSTPAGE = 1,
            PSM_NOTIFY_CUSTOM_EVERYPAGE = 2,
        }

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void PSM_NOTIFY_PRINTERCHANGED(ref PSM_PRINTERCHANGEDINFO inNotifyInfo);

        /// <summary>
        /// ON holds zero, so a zero-filled PSM_INFO_NOTIFY_PAPERERROR.eNotify reads as ON.
        /// </summary>
        public enum PSM_NOTIFY_TYPE
        {
            PSM_NOTIFY_ON = 0,
            PSM_NOTIFY_OFF = 1,
            PSM_NOTIFY_CUSTOM = 2,
        }

        /// <summary>
        /// OK holds zero, so a zero-filled PSM_MAINTENANCE_RETURN_AUTONOZZLECHECK.Head reads as OK
        /// rather than UNKNOWN (2).
        /// </summary>
        public enum PSM_NOZZLECHECK
        {
            PSM_NOZZLECHECK_OK = 0,
            PSM_NOZZLECHECK_NG = 1,
            PSM_NOZZLECHECK_UNKNOWN = 2,
        }

        /// <summary>
        /// Apart from PSM_OPENPRINTEREX_MIVOLIX_APP, each member is one bit (1, 2, 4, 8, 16); for
        /// example PRINT_MANAGER | NO_GET_PRINTER_DATA gives 20.
        /// </summary>
        [Flags]
        public enum PSM_OPENPRINTEREX_FLAG
        {
            PSMSDK_FLAG_NO_STM_OFF = 1,
            PSMSDK_FLAG_CHECK_NON_GENUINE = 2,
            /// <summary>
            /// This value is 1 | 2, not its own bit. A mask holding both PSMSDK_FLAG_NO_STM_OFF and
            /// PSMSDK_FLAG_CHECK_NON_GENUINE equals it, HasFlag on it needs both bits, and ToString
            /// prints such a mask as PSM_OPENPRINTEREX_MIVOLIX_APP.
            /// </summary>
            PSM_OPENPRINTEREX_MIVOLIX_APP = 3,
            PSM_OPENPRINTEREX_PRINT_MANAGER = 4,
            PSM_OPENPRINTEREX_AUTORESET_DISCONNECT = 8,
            PSM_OPENPRINTEREX_NO_GET_PRINTER_DATA = 16,
        }

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void PSM_OPTIONAL_PRINT_DRAW(ref PSM_OPTIONAL_PRINT_DRAW_INFO inNotifyInfo);

        /// <summary>
        /// pDC and pOptional are raw pointers carried as addresses only. Reserve, like the other
        /// ByValArray fields, needs its 32 elements when marshalled to native memory.
        /// </summary>
        public struct PSM_OPTIONAL_PRINT_DRAW_INFO
        {
            public IntPtr pPrinterHandle;
            public IntPtr pDC;
            public uint nJobID;
            public uint nPrintID;
            public IntPtr pOptional;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] Reserve;
        }

        /// <summary>
        /// Declared internal, so only code in this assembly can name it, unlike the other types
        /// here.
        /// </summary>
        internal enum PSM_ORIENTATION_TYPE
        {
            ORIENTATION_AUTO = 0,
            ORIENTATION_VERTICAL = 1,
            ORIENTATION_HORIZONTAL = 2,
        }

        /// <summary>
        /// Only two named values, both negative. Any other int cast to this type has no name, and
        /// ToString prints the number.
        /// </summary>
        public enum PSM_PAPERPRODUCT
        {
            PSM_PAPERPRODUCT_UNKNOWN = -1,
            PSM_PAPERPRODUCT_CURRENT = -2,
        }

        /// <summary>
        /// Members carry fixed, nonsequential numbers and none is zero. A zero-filled ePaperSource
        /// field therefore matches no member, and Enum.IsDefined returns false for it.
        /// </summary>
        public enum PSM_PAPERSOURCE_TYPE
        {
            PSM_PAPERSOURCE_ROLL = 541,
            PSM_PAPERSOURCE_ASF = 258,
            PSM_PAPERSOURCE_MANUAL = 273,
            PSM_PAPERSOURCE_XY = 274,
        }

        /// <summary>
        /// Each value is the width in whole millimetres: 4 inches is 101.6 mm, stored as 102; 6
        /// inches is 152.4 mm, stored as 152; A4 is 210 mm.
        /// </summary>
        public enum PSM_PAPERWIDTH
        {
            PSM_PAPERWIDTH_0 = 0,
            PSM_PAPERWIDTH_3_5INCH = 89,
            PSM_PAPERWIDTH_4INCH = 102,
            PSM_PAPERWIDTH_5INCH = 127,
            PSM_PAPERWIDTH_6INCH = 152,
            PSM_PAPERWIDTH_8INCH = 203,
            PSM_PAPERWIDTH_A4 = 210,
        }

        /// <summary>
        /// Ordinal ids that follow PSM_PAPERWIDTH's order but add 85INCH (6) and CURRENT (255) and
        /// lack a zero-width member. The two enums cannot be converted by casting; ID_A4 is 5 while
        /// PAPERWIDTH_A4 is 210, so a lookup is needed.
        /// </summary>
        public enum PSM_PAPERWIDTH_ID
        {
            PSM_PAPERWIDTH_ID_35INCH = 0,
            PSM_PAPERWIDTH_ID_4INCH = 1,
            PSM_PAPERWIDTH_ID_5INCH = 2,
            PSM_PAPERWIDTH_ID_6INCH = 3,
            PSM_PAPERWIDTH_ID_8INCH = 4,
            PSM_PAPERWIDTH_ID_A4 = 5,
            PSM_PAPERWIDTH_ID_85INCH = 6,
            PSM_PAPERWIDTH_ID_CURRENT = 255,
        }

        /// <summary>
        /// ON holds zero and OFF one, the same order as PSM_HEATER and the reverse of
        /// PSM_FIRSTPRINT, where OFF is zero.
        /// </summary>
        public enum PSM_PERIODICNOZZLECHECK
        {
            PSM_NOZZLECHECK_ON = 0,
            PSM_NOZZLECHECK_OFF = 1,
        }

        public struct PSM_PERIODNOZZLECHECKINFO
        {
            public int PeriodNozzleCheck;
        }

        public struct PSM_PERIODNOZZLECHECKINFO2
        {
            public uint unStructureSize;
            public PSM_AUTONOZZLECHECK_MODE_TYPE eMode;
            public PSM_AUTONOZZLECHECK_JOB_TYPE eJob;
            public uint unImageCheck;
            public PSM_AUTONOZZLECHECK_ACTION_TYPE eAction;
            public uint unCleaningCount;
            public PSM_AUTONOZZLECHECK_COMPLEMENTARY_TYPE eComplementary;
        }

        /// <summary>
        /// Named steps of 4 from -16 to +16. As with PSM_GAP, in-between ints such as 6 cast
        /// without error and have no name.
        /// </summary>
        public enum PSM_PF
        {
            PSM_PF_MINUS16 = -16,
            PSM_PF_MINUS12 = -12,
            PSM_PF_MINUS8 = -8,
            PSM_PF_MINUS4 = -4,
            PSM_PF_ZERO = 0,
            PSM_PF_PLUS4 = 4,
            PSM_PF_PLUS8 = 8,
            PSM_PF_PLUS12 = 12,
            PSM_PF_PLUS16 = 16,
        }

        public struct PSM_PFINFO
        {
            public int PaperType;
            public int ePaperWidth;
            public int Pf;
        }

        public struct PSM_PRINTAREA
        {
            public uint unStructureSize;
            public PSMSize stResolution;
            public PSMSize stPrintSize;
            public PSM_EXPANSION_SIZE stExpansionSize;
        }
    }
}
