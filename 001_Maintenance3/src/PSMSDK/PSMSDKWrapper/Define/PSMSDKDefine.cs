using System;
using System.Runtime.InteropServices;

namespace PSMSDK.PSMSDKWrapper.Define {
    #region Define

    #region 列挙体

    /// <summary>
    /// Flag values for printer registration. Because of [Flags], further members must be distinct
    /// powers of two so they can be ORed together without colliding.
    /// </summary>
    [Flags]
    public enum PSM_REGISTERPRINTER_TYPE : ushort {
        /// <summary>
        /// Bit 0 only. A value of zero means no registration option is set.
        /// </summary>
        PSM_REGISTERPRINTER_PRINTERNAME_FIX = 0x0001,
    }

    /// <summary>
    /// One bit per model, so several models can be combined into one mask. Values of this enum are
    /// meant to be ORed together rather than compared for equality.
    /// </summary>
    internal enum PSM_PRINTERTYPE_FLAG : Int32 {
        /// <summary>
        /// Bit 0, value 1. A mask selecting both the SL-D700 and the SL-D800 is 1 | 2 = 3.
        /// </summary>
        PSM_PRINTERTYPE_SLD700 = (1 << 0),     //!< SL-D700
        PSM_PRINTERTYPE_SLD800 = (1 << 1),     //!< SL-D800
        /// <summary>
        /// Bit 2, value 4. A new model must take the next free bit (1 &lt;&lt; 3 = 8) so that
        /// existing masks keep their meaning.
        /// </summary>
        PSM_PRINTERTYPE_SLD1000 = (1 << 2),     //!< SL-D1000
    }


    /// <summary>
    /// Print quality options, passed as Int32 to the native side. The values are not bit positions,
    /// so they should not be combined with OR.
    /// </summary>
    public enum PSM_QUALITYOPTION : System.Int32 {
        PSM_QUALITYOPTION_720DPI = 1,
    }


    /// <summary>
    /// Print quality levels start at 1. Zero is not a defined member here, so a default-initialised
    /// value matches no named quality.
    /// </summary>
    public enum PSM_QUALITY : System.Int32 {
        PSM_QUALITY_DRAFT = 1,
        PSM_QUALITY_NORMAL = 2,
        PSM_QUALITY_HIGH = 3,
    }


    /// <summary>
    /// 印刷完了のオブジェクト
    /// </summary>
    public enum PSM_PRINT_COMPLETE_OBJECT : System.Int32 {
        /// <summary>
        /// ジョブ完了
        /// </summary>
        PSM_PRINT_COMPLETE_OBJECT_JOB,

        /// <summary>
        /// 印刷完了
        /// </summary>
        PSM_PRINT_COMPLETE_OBJECT_PRINT,
    }


    /// <summary>
    /// 印刷完了結果
    /// </summary>
    public enum PSM_PRINT_COMPLETE_RESULT : System.Int32 {
        /// <summary>
        /// 成功
        /// </summary>
        PSM_PRINT_COMPLETE_RESULT_SUCCESS,

        /// <summary>
        /// プリンター内キャンセル
        /// </summary>
        PSM_PRINT_COMPLETE_RESULT_CANCEL,

        /// <summary>
        /// 失敗
        /// </summary>
        PSM_PRINT_COMPLETE_RESULT_FAILED,
    }

    /// <summary>
    /// プリンターチェンジ完了項目
    /// </summary>
    public enum PSM_PRINTERCHANGED_TYPE : int {
        /// <summary>
        /// プリンター登録
        /// </summary>
        PSM_PRINTERCHANGED_COMPLETE_REGISTER = 0,

        /// <summary>
        /// プリンター登録解除
        /// </summary>
        PSM_PRINTERCHANGED_COMPLETE_UNREGISTER = 1,

        /// <summary>
        /// プリンターリネーム
        /// </summary>
        PSM_PRINTERCHANGED_COMPLETE_RENAME = 2,

        /// <summary>
        /// プリンター置き換え
        /// </summary>
        PSM_PRINTERCHANGED_COMPLETE_REPLACE = 3,
    }

    /// <summary>
    /// プリンターチェンジ完了結果
    /// </summary>
    public enum PSM_PRINTERCHANGED_RESULT : int {
        /// <summary>
        /// 成功
        /// </summary>
        PSM_PRINTERCHANGED_COMPLETE_RESULT_SUCCESS = 0,

        /// <summary>
        /// 失敗
        /// </summary>
        PSM_PRINTERCHANGED_COMPLETE_RESULT_FAILED = 1,

        /// <summary>
        /// 変更成功を示すが、PCの再起動が必要
        /// </summary>
        PSM_PRINTERCHANGED_COMPLETE_RESULT_PCREBOOT = 2,
    }

    /// <summary>
    /// ステータス状態変更のオブジェクト
    /// </summary>
    public enum PSM_STATE_CHANGE_OBJECT : int {
        /// <summary>
        /// プリンタステータス状態
        /// </summary>
        PSM_STATE_CHANGE_OBJECT_PRINTER_STATUS = 0,
    }

    /// <summary>
    /// Printer status codes as the native side reports them, held as int. The codes are not
    /// contiguous: 0 to 6 run in order, but firmware update is 100. A switch or range check written
    /// as "value &lt;= 6" would miss the firmware update state.
    /// </summary>
    public enum PSM_STATUS : int {
        PSM_STATUS_STANDBY = 0,      //!< 待機
        PSM_STATUS_PRINTING = 1,   //!< 印刷
        PSM_STATUS_ERROR = 2,      	 //!< エラー
        PSM_STATUS_OPERATING = 3,      //!< 操作中(カセット交換時に発生)
        PSM_STATUS_SLEEP = 4,      	 //!< スリープ中
        PSM_STATUS_OFFLINE = 5,      	 //!< オフライン中
        PSM_STATUS_BUSY = 6,      	 //!< ビジー中
        /// <summary>
        /// Deliberately set apart from 0 to 6. Any new code should not be assumed to continue from
        /// this value.
        /// </summary>
        PSM_STATUS_FIRMUPDATE = 100,      //!< ファーム更新中
    }

    /// <summary>
    /// 印刷画像の取得元
    /// </summary>
    public enum PSM_PRINT_IMAGE_SOURCE : int {
        /// <summary>
        ///PSM_PRINT_JOB_INFOのszImageDataに格納されているパスから取得する
        /// </summary>
        PSM_PRINT_IMAGE_SOURCE_FILE = 0,

        /// <summary>
        /// PSM_PRINT_JOB_INFOのszImageDataにstreamのポインタを設定する。
        /// </summary>
        PSM_PRINT_IMAGE_SOURCE_STREAM = 1,
    }

    /// <summary>
    /// ラック指定
    /// </summary>
    public enum PSM_STM : int {
        /// <summary>
        /// ON
        /// </summary>
        PSM_STM_ON,

        /// <summary>
        /// OFF
        /// </summary>
        PSM_STM_OFF,
    }

    /// <summary>
    /// システム情報取得の対象となる項目
    /// </summary>
    public enum PSM_SYSINFO_ID : int {
        /// <summary>
        /// ログの出力レベルを取得する
        /// </summary>
        PSM_SYSINFO_ID_LOG,

        /// <summary>
        /// 言語判定での言語を取得する
        /// </summary>
        PSM_SYSINFO_ID_LCID,
    }

    #endregion

    #region 構造体

    /// <summary>
    /// SDKインスタンス情報
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PSM_SDKINSTANCEINFO {
        #region SDKVersion
        //! SDKバージョン
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string SDKVersion;
        #endregion

        #region pNotifyPrinterChanged
        //! @brief プリンター接続情報を受け取る為のコールバック関数を指定させる
        //! @details NULLだと通知が受け取れない
        public PSM_NOTIFY_PRINTERCHANGED pNotifyPrinterChanged;
        #endregion

        #region FunctionBit
        //! 使用機能フラグ
        public uint FunctionBit;
        #endregion

        #region TargetPrintersBit
        //! 対象プリンターフラグ
        public uint TargetPrintersBit;
        #endregion

        #region Reserve
        //! リザーブ
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 28)]
        public byte[] Reserve;
        #endregion
    }


    /// <summary>
    /// 印刷完了情報
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PSM_PRINTCOMPLETIONINFO {
        /// <summary>
        /// プリンター操作用ハンドル
        /// </summary>
        public IntPtr PrinterHandle;

        /// <summary>
        /// ドキュメント名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string DocumentName;

        /// <summary>
        /// 枚数
        /// </summary>
        public uint Number;

        /// <summary>
        /// リザーブ
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Reserve;
    }

    /// <summary>
    /// This struct has no StructLayout attribute, unlike its neighbours. Sequential layout is still
    /// what C# applies to structs by default. The field order must match the native struct exactly,
    /// because the members are read positionally when unmarshalled.
    /// </summary>
    public struct PSM_PRINTCOMPLETIONINFO_EX {
		/// <summary>
		/// プリンター操作用ハンドル
		/// </summary>
		public System.IntPtr pPrinterHandle;
		/// <summary>
		/// 印刷ジョブのID
		/// </summary>
		public uint nJobID;
		/// <summary>
		/// 印刷ページのID
		/// </summary>
		public uint nPageID;
		/// <summary>
		/// 印刷完了したもの
		/// </summary>
		public PSM_PRINT_COMPLETE_OBJECT eCompleteObject;
		/// <summary>
		/// 印刷完了の結果
		/// </summary>
		public PSM_PRINT_COMPLETE_RESULT eCompleteResult;
		/// <summary>
		/// 印刷の進捗度
		/// </summary>
		public PSMRational stPrintProgress;
		/// <summary>
		/// リザーブ
		/// </summary>
		[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
		public byte[] Reserve;
	}

    /// <summary>
    /// プリンター情報
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PSM_PRINTERCHANGEDINFO_PRINTER {
        /// <summary>
        /// プリンター名称またはその他機器(OS環境依存)
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string szPrinterName;

        /// <summary>
        /// プリンターシリアル(31バイト+終端文字)
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPrinterSerialNo;

        /// <summary>
        /// プリンターリネーム機能用に使用される名称
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string szPrinterRename;
    }

	/// <summary>
	/// プリンターステータス
	/// </summary>
	public struct PSM_PRINTERSTATUS
	{
		/// <summary>
		/// プリンターステータス
		/// </summary>
		public PSM_STATUS Status;
	}

	/// <summary>
	/// ステータス状態変更情報
	/// </summary>
    public struct PSM_PRINTER_STATE_CHANGE_INFO {
        /// <summary>
        /// プリンター操作用ハンドル
        /// </summary>
        public IntPtr pPrinterHandle;

        /// <summary>
        /// 新しい情報
        /// </summary>
        public PSM_STATUS stNewStatus;

        /// <summary>
        /// 古い情報
        /// </summary>
        public PSM_STATUS stOldStatus;

        /// <summary>
        /// リザーブ
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Reserve;
    }

    /// <summary>
    /// プリンター印刷データ数.
    /// </summary>
    public struct PSM_PRINTING_INFO
    {
        /// <summary>
        /// プリンターハンドル.
        /// </summary>
        public IntPtr pPrinterHandle;
        /// <summary>
        /// SDKで保有する印刷データ数(印刷ジョブ数).
        /// </summary>
        public System.Int32 nSDKTotal;
        /// <summary>
        /// プリンター内部に保有する印刷データ数.
        /// </summary>
        public System.Int32 nInSpooler;

        /// <summary>
        /// リザーブ.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Reserve;
    }


    /// <summary>
    /// 印刷設定(ジョブ)
    /// </summary>
    public struct PSM_PRINTSETTING_JOB {
        /// <summary>
        /// 構造体のサイズ
        /// </summary>
        public System.Int32 nStructureSize;

        /// <summary>
        /// メディアタイプ
        /// </summary>
        public System.Int32 nMediaType;

        /// <summary>
        ///品位
        /// </summary>
        public System.Int32 nQuality;

        /// <summary>
        /// 品位オプション
        /// </summary>
        public System.Int32 nQualityOption;

        /// <summary>
        /// 用紙サイズ
        /// </summary>
        public PSMSize stPaperSize;
    }


    /// <summary>
    /// 印刷設定(ジョブ-拡張)
    /// </summary>
    public struct PSM_PRINTSETTING_JOB_EX {
        /// <summary>
        /// 構造体のサイズ
        /// </summary>
        public Int32 nStructureSize;
        /// <summary>
        /// グレー調整のスキップ
        /// </summary>
        [MarshalAs(UnmanagedType.Bool)]
        public Boolean bGrayAdjustSkip;
        /// <summary>
        /// 濃度調整
        /// </summary>
        public Int32 nInkDuty;
        /// <summary>
        /// 余白の種類
        /// </summary>
        public PSM_MARGIN_TYPE eMarginType;
    }

    /// <summary>
    /// 印刷設定(ページ)
    /// </summary>
    public struct PSM_PRINTSETTING_PAGE {
        /// <summary>
        /// 構造体のサイズ
        /// </summary>
        public System.Int32 nStructureSize;

        /// <summary>
        /// 描画オプション
        /// </summary>
        public System.Int32 nDrawOption;

        /// <summary>
        /// 画像回転
        /// </summary>
        public System.Int32 nImageOrientation;

        /// <summary>
        /// 明るさ
        /// </summary>
        public System.Int32 nColorCorrection_Brightness;

        /// <summary>
        /// コントラスト
        /// </summary>
        public System.Int32 nColorCorrection_Contrast;

        /// <summary>
        /// 彩度
        /// </summary>
        public System.Int32 nColorCorrection_Saturation;

        /// <summary>
        /// レッドガンマ
        /// </summary>
        public System.Int32 nColorCorrection_Red;

        /// <summary>
        /// グリーンガンマ
        /// </summary>
        public System.Int32 nColorCorrection_Green;

        /// <summary>
        /// ブルーガンマ
        /// </summary>
        public System.Int32 nColorCorrection_Blue;
    }


    /// <summary>
    /// 登録済みプリンター一覧
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PSM_REGISTEREDPRINTER {
        /// <summary>
        /// プリンター名称
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string szPrinterName;

        /// <summary>
        /// 型番
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szModelName;

        /// <summary>
        /// プリンターS/N
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szSerialNo;

        /// <summary>
        /// USB device serial number(USB接続時のS/N、そうでなければ空文字列)
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szUSBID;

        /// <summary>
        /// Reserve
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Reserve;
    }


    /// <summary>
    /// システム情報(言語設定)
    /// </summary>
    public struct PSM_SYSINFO_LANGUAGE {
        /// <summary>
        /// 構造体サイズ
        /// </summary>
        public UInt32 StructureSize;

        /// <summary>
        /// 指定言語
        /// </summary>
        public Int32 lcid;
    }

/// <summary>
/// Reply-button identifiers start at 1, so 0 is not a valid button. The values are ordinal, not bit
/// flags.
/// </summary>
public enum PSM_REPLY_BUTTON : Int32 {
		PSM_REPLY_BUTTON_1 = 1,           //!< ボタン1
		PSM_REPLY_BUTTON_2 = 2,           //!< ボタン2
		PSM_REPLY_BUTTON_3 = 3,           //!< ボタン3
		PSM_REPLY_BUTTON_4 = 4,           //!< ボタン4
	}
	#endregion

	#endregion
}
