using System;
using System.Runtime.InteropServices;

namespace PSMSDK.PSMSDKWrapper.Define
{
    /// <summary>
    /// Drawing rectangle in printer dots. A right or bottom of 0 leaves the size to the image.
    /// </summary>
    public struct PSMRect
    {
        public int nLeft;
        public int nTop;
        public int nRight;
        public int nBottom;
    }

    /// <summary>
    /// Fraction, e.g. printed pages over all pages of a job.
    /// </summary>
    public struct PSMRational
    {
        public int nNumerator;
        public int nDenominator;
    }

    public struct PSMSize
    {
        public int nWidth;
        public int nHeight;
    }

    /// <summary>
    /// How far printing reaches past each edge of the paper, in printer dots.
    /// </summary>
    public struct PSM_EXPANSION_SIZE
    {
        public int nLeft;
        public int nTop;
        public int nRight;
        public int nBottom;
    }

    /// <summary>
    /// プリンター登録/登録解除/リネーム/入替の完了通知
    /// </summary>
    public struct PSM_PRINTERCHANGEDINFO
    {
        /// <summary>
        /// 完了した項目
        /// </summary>
        public PSM_PRINTERCHANGED_TYPE CompleteType;
        /// <summary>
        /// 完了結果
        /// </summary>
        public PSM_PRINTERCHANGED_RESULT CompleteResult;
        /// <summary>
        /// 対象プリンター
        /// </summary>
        public PSM_PRINTERCHANGEDINFO_PRINTER PrinterInfo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Reserve;
    }

    /// <summary>
    /// SDKバージョン情報. SDKVersionInfo holds the dotted version, e.g. "2.0.3.0".
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PSM_SDKVERSIONINFO
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string SDKVersionInfo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Reserve;
    }

    /// <summary>
    /// システム情報(ログ取得). LogTypeBits holds PSM_LOG_BITS; SavePATH is the file the log is
    /// written to, at most 259 characters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PSM_SYSINFO_LOG
    {
        public uint StructureSize;
        public uint LogTypeBits;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string SavePATH;
    }

    /// <summary>
    /// ファイル指定のファームウェア更新. szFilePath holds at most 259 characters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PSM_MAINTENANCE_FIRMWAREUPDATE_FILE
    {
        public uint unStructureSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szFilePath;
    }

    /// <summary>
    /// 日時. An int and five bytes, padded to 12 bytes. A year below 1900 means the date is unset.
    /// </summary>
    public struct PSM_INFO_DATE
    {
        public int nYear;
        public byte byMonth;
        public byte byDay;
        public byte byHour;
        public byte byMinutes;
        public byte bySeconds;
    }

    /// <summary>
    /// バージョン情報(ステータスシート)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PSM_INFO_VERSION
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szMainFW;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Reserve;
    }

    /// <summary>
    /// 用紙エラー通知設定(ステータスシート). Each bool is a 4-byte BOOL.
    /// </summary>
    public struct PSM_INFO_ERRORNOTIFY
    {
        public bool bPaperSizeErr;
        public bool bPaperTypeErr;
    }

    /// <summary>
    /// 印刷数情報(ステータスシート)
    /// </summary>
    public struct PSM_INFO_TOTALPRINTS
    {
        public uint unRollPrints;
        public uint unPrints46;
        public uint unPrints;
        public uint unHeadShots;
        public uint unBorderlessPrints;
        public uint unCuts;
        public uint unAdfPrints;
    }

    /// <summary>
    /// ASFローラー情報(ステータスシート)
    /// </summary>
    public struct PSM_INFO_ASFROLLER
    {
        public uint unType;
        public int nRemain;
        public PSM_INFO_DATE stBeginDate;
    }

    /// <summary>
    /// エラー履歴の1件. An empty szErrorCode marks an unused entry.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PSM_INFO_ERROR
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szErrorCode;
        public PSM_INFO_DATE stDate;
    }

    /// <summary>
    /// ブザー設定
    /// </summary>
    public struct PSM_BUZZERINFO
    {
        public PSM_BUZZER Buzzer;
    }

    /// <summary>
    /// 省電力設定. SleepTime is the number of idle minutes before the printer sleeps.
    /// </summary>
    public struct PSM_ENERGYSAVINGINFO
    {
        public int SleepTime;
    }

    /// <summary>
    /// プリンターで発生したイベント(エラー/警告)の通知. EventCode is the value ResetEvent clears.
    /// </summary>
    public struct PSM_EVENTINFO
    {
        public IntPtr PrinterHandle;
        public int EventCode;
        /// <summary>
        /// Seconds since 1970-01-01 UTC.
        /// </summary>
        public long EventTime;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Reserve;
    }

    /// <summary>
    /// プリンター情報(型番とシリアル番号)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PSM_INFO_PRINTER
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szModelName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szSerialNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Reserve;
    }

    /// <summary>
    /// ファームウェアバージョン
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PSM_INFO_FIRMWAREVERSION
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szFirmwareVersion;
    }
}
