using System;

namespace PSMSDK.PSMSDKWrapper.Define
{
    /// <summary>
    /// Result code of every SDK call. NO_ERROR is 0, so a zeroed value reads as success;
    /// PSM_OK is the same value under a second name.
    /// </summary>
    public enum PSMERROR
    {
        PSMERROR_NO_ERROR = 0,          //!< 正常終了
        PSM_OK = PSMERROR_NO_ERROR,     //!< 正常終了(別名)
        PSMERROR_PARAMETER = 1,         //!< パラメーター不正
        PSMERROR_BUSY = 2,              //!< ビジー中
        PSMERROR_INVALIDPRINTER = 3,    //!< 無効なプリンターハンドル
        PSMERROR_EXIST_JOBS = 4,        //!< 印刷ジョブが残っている
    }

    /// <summary>
    /// Functions requested in PSM_SDKINSTANCEINFO.FunctionBit; single bits ORed together.
    /// </summary>
    [Flags]
    public enum PSMSDK_FUNCTION_BIT : uint
    {
        PSMSDK_BIT_NOTIFYPRINTERCHANGED = 0x0001,   //!< プリンター接続/切離の通知
        PSMSDK_BIT_NOZZLECHECK_OPTION = 0x0002,     //!< ノズルチェックのオプション
    }

    /// <summary>
    /// Printer families handled by the SDK instance, ORed into PSM_SDKINSTANCEINFO.TargetPrintersBit.
    /// </summary>
    [Flags]
    public enum PSMSDK_PRINTERS_BIT : uint
    {
        PSMSDK_PRINTERS_BIT_SLD = 0x0001,   //!< SL-Dシリーズ
    }

    /// <summary>
    /// What the SDK polls for an opened printer; single bits ORed together.
    /// </summary>
    [Flags]
    public enum PSM_POLLING_BIT : uint
    {
        PSM_POLLING_PRINTERSTATE = 0x0001,      //!< プリンター状態
        PSM_POLLING_UNIT_INFORMATION = 0x0002,  //!< ユニット情報
        PSM_POLLING_APPROACHLIMIT = 0x0004,     //!< 寿命接近情報
    }

    /// <summary>
    /// Contents of the system log, ORed into PSM_SYSINFO_LOG.LogTypeBits. With PSM_LOG_ZIP the log
    /// is written as one zip file at SavePATH.
    /// </summary>
    [Flags]
    public enum PSM_LOG_BITS : uint
    {
        PSM_LOG_DATA = 0x0001,          //!< ログデータ
        PSM_LOG_LENGTH_SHORT = 0x0002,  //!< 短期間分
        PSM_LOG_LENGTH_MID = 0x0004,    //!< 中期間分
        PSM_LOG_LENGTH_LONG = 0x0008,   //!< 長期間分
        PSM_LOG_ZIP = 0x0100,           //!< zip圧縮
    }

    /// <summary>
    /// Kind of automatic cleaning in PSM_MAINTENANCE_AUTOCLEANING.
    /// </summary>
    public enum PSM_AUTOCLEANING_TYPE
    {
        PSM_MAINTENANCE_TYPE_AID = 0,   //!< 自動ノズルチェックとクリーニング
        PSM_MAINTENANCE_TYPE_CIS = 1,   //!< 画像チェック(CIS)
    }

    /// <summary>
    /// Strength of a head cleaning in PSM_MAINTENANCE_CLEANING. NORMAL is 0, so a zeroed value
    /// asks for a normal cleaning.
    /// </summary>
    public enum PSM_CLEANING
    {
        PSM_MAINTENANCE_TYPE_NORMALCLEANING = 0,    //!< 通常クリーニング
        PSM_MAINTENANCE_TYPE_POWERCLEANING = 1,     //!< 強力クリーニング
    }

    // オートノズルチェック設定2の自動実行タイプ
    public enum PSM_AUTONOZZLECHECK_MODE_TYPE
    {
        PSM_AUTONOZZLECHECK_MODE_OFF = 0,   // 機能Off
        PSM_AUTONOZZLECHECK_MODE_STD = 1,   // オートノズルチェック
    }

    // オートノズルチェック設定2のジョブ中に行なう個体タイプ
    public enum PSM_AUTONOZZLECHECK_JOB_TYPE
    {
        PSM_AUTONOZZLECHECK_JOB_AUTO = 0, // 自動動作
        PSM_AUTONOZZLECHECK_JOB_ON = 1, // 常に画像チェック実行
    }

    // オートノズルチェック設定2のジョブ中に行なう個体が良好ではない場合の動作タイプ
    public enum PSM_AUTONOZZLECHECK_ACTION_TYPE
    {
        PSM_AUTONOZZLECHECK_ACTION_CONTINUE = 0, // 動作継続
        PSM_AUTONOZZLECHECK_ACTION_STOP = 1, // 動作停止
    }

    /// <summary>
    /// Same numbering as PSM_AUTONOZZLECHECK3_COMPLEMENTARY_TYPE: zero selects high quality.
    /// </summary>
    public enum PSM_AUTONOZZLECHECK_COMPLEMENTARY_TYPE
    {
        PSM_AUTONOZZLECHECK_COMPLEMENTARY_HIGHQUALITY = 0,  // 常に高画質動作
        PSM_AUTONOZZLECHECK_COMPLEMENTARY_NORMAL = 1,       // 常に標準動作
        PSM_AUTONOZZLECHECK_COMPLEMENTARY_OFF = 2,          // 機能Off
    }

    /// <summary>
    /// Buzzer volume in PSM_BUZZERINFO. OFF is 0, so a zeroed value reads as off.
    /// </summary>
    public enum PSM_BUZZER
    {
        PSM_BUZZER_OFF = 0,     //!< 消音
        PSM_BUZZER_ON_VOL1 = 1, //!< 音量1
    }

    /// <summary>
    /// Centring of the printed image, held in PSM_INFO_CENTERINGPRINT.eCentering.
    /// </summary>
    public enum PSM_CENTERING
    {
        PSM_CENTERING_OFF = 0,      //!< センタリングしない
        PSM_CENTERING_ON = 1,       //!< センタリングする
        PSM_CENTERING_ON_PAGE = 2,  //!< ページ単位でセンタリングする
    }

    /// <summary>
    /// Result of an initialisation or maintenance run. OK is 0, so a zeroed result reads as OK;
    /// any other value is a failure.
    /// </summary>
    public enum PSM_COMPLETION
    {
        PSM_COMPLETION_OK = 0,  //!< 正常終了
    }

    /// <summary>
    /// Whether an ink cartridge or maintenance box carries a genuine chip.
    /// </summary>
    public enum PSM_CSIC_TYPE
    {
        PSM_CSIC_GENUINE = 0,   //!< 純正品
        PSM_CSIC_SPURIOUS = 1,  //!< 純正品以外
    }
}
