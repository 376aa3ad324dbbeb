/*
 * Holds the type definitions for auto nozzle check setting 3: four enums and a struct that groups
 * one value of each enum with several uint counters. The enum members have explicit integer
 * values, so the numbers, not the names, are what a stored or transferred value carries.
 */
namespace PSMSDK.PSMSDKWrapper.Define
{
    // オートノズルチェック設定3の自動実行タイプ
    public enum PSM_AUTONOZZLECHECK3_MODE_TYPE
    {
        /// <summary>
        /// Nothing in this enum has the value 1, so an integer 1 cast to this type matches no named
        /// member.
        /// </summary>
        PSM_AUTONOZZLECHECK3_MODE_OFF = 0,
        PSM_AUTONOZZLECHECK3_MODE_STD = 2, // オートノズルチェック3 ShuttleA2
        PSM_AUTONOZZLECHECK3_MODE_HIGHQUALITY = 3, // オートノズルチェック3高画質 ShuttleA2     
    }

    // オートノズルチェック設定3のジョブ中に行なう個体タイプ
    public enum PSM_AUTONOZZLECHECK3_JOB_TYPE
    {
        /// <summary>
        /// Values are 0 and 1 only; any other integer cast to this enum has no name.
        /// </summary>
        PSM_AUTONOZZLECHECK3_JOB_AUTO = 0, // 自動動作
        PSM_AUTONOZZLECHECK3_JOB_ON = 1, // 常に画像チェック実行
    }

    // オートノズルチェック設定3のジョブ中に行なう個体が良好ではない場合の動作タイプ
    public enum PSM_AUTONOZZLECHECK3_ACTION_TYPE
    {
        /// <summary>
        /// Zero is the default, so a zero-initialised struct has eAction set to CONTINUE.
        /// </summary>
        PSM_AUTONOZZLECHECK3_ACTION_CONTINUE = 0, // 動作継続
        PSM_AUTONOZZLECHECK3_ACTION_STOP = 1, // 動作停止
    }

    // オートノズルチェック設定3の補完用識別タイプ
    public enum PSM_AUTONOZZLECHECK3_COMPLEMENTARY_TYPE
    {
        /// <summary>
        /// Here high quality is 0 and normal is 1, while the mode enum uses STD 2 and HIGHQUALITY
        /// 3, so values cannot be copied between the two enums by number.
        /// </summary>
        PSM_AUTONOZZLECHECK3_COMPLEMENTARY_HIGHQUALITY = 0,	// 常に高画質動作
        PSM_AUTONOZZLECHECK3_COMPLEMENTARY_NORMAL = 1,		// 常に標準動作
        PSM_AUTONOZZLECHECK3_COMPLEMENTARY_OFF = 2,			// 機能Off
    }

    // オートノズルチェック設定3構造体
    public struct PSM_PERIODNOZZLECHECKINFO3
    {
        // 構造体サイズ
        public uint unStructureSize;
        // オートノズルチェック設定3の実行タイミングタイプ
        public PSM_AUTONOZZLECHECK3_MODE_TYPE eMode;
        // オートノズルチェック設定3の個体タイミングタイプ Shuttle A2専用
        public PSM_AUTONOZZLECHECK3_JOB_TYPE eJob;
        // オートノズルチェック設定3のジョブ中の実行タイミングタイプ
        public uint unImageCheckForOn;
        // オートノズルチェック設定3の定期的な実行タイミングタイプ
        public uint unImageCheckForPeriodic;
        // オートノズルチェック設定3のジョブ中に行なう個体が良好ではない場合の動作タイプ
        public PSM_AUTONOZZLECHECK3_ACTION_TYPE eAction;
        // オートノズルチェック設定3の個体時のノズルチェック回数タイプ
        public uint unCleaningCount;
        // オートノズルチェック設定3の補完用識別タイプ
        public PSM_AUTONOZZLECHECK3_COMPLEMENTARY_TYPE eComplementary;

    }

}
