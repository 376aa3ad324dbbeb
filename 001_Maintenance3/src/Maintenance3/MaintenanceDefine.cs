namespace Maintenance3
{
    /// <summary>
    /// Nozzle-check presets of SmartClipper, kept in CISSetting.PresetID. OFF and STD carry the
    /// values of the SDK's PSM_AUTONOZZLECHECK_MODE_TYPE; the others exist only on this side.
    /// </summary>
    public enum MNT_AUTONOZZLECHECK_MODE_TYPE
    {
        MNT_AUTONOZZLECHECK_MODE_OFF = 0,           // オフ
        MNT_AUTONOZZLECHECK_MODE_STD = 1,           // 標準
        MNT_AUTONOZZLECHECK_MODE_PAPERSAVE = 2,     // 用紙節約
        MNT_AUTONOZZLECHECK_MODE_HIGHQUALITY = 3,   // 高画質
        MNT_AUTONOZZLECHECK_MODE_FACTORYRESET = 4,  // 出荷設定
        MNT_AUTONOZZLECHECK_MODE_CUSTOM = 5,        // カスタム
    }

    /// <summary>
    /// Values match the library's mode enum, 2 and 3 included, with 1 unused; 4 and 5 exist only on
    /// this side and have no library counterpart.
    /// </summary>
    public enum MNT_AUTONOZZLECHECK3_MODE_TYPE
    {
        MNT_AUTONOZZLECHECK3_MODE_OFF = 0,  // オフ	
        MNT_AUTONOZZLECHECK3_MODE_STD = 2,  // 有効
        MNT_AUTONOZZLECHECK3_MODE_HIGHQUALITY = 3,	// 有効高画質
        MNT_AUTONOZZLECHECK3_MODE_FACTORYRESET = 4,  // 工出動作(内部で使用)
        MNT_AUTONOZZLECHECK3_MODE_CUSTOM = 5,  // カスタム(内部で使用)
    }

    /// <summary>
    /// Ink positions, kept in InkInfo.ID. Each value is the ink's slot in
    /// PSM_INFO_INKCARTRIDGE.InkRemainingAmount plus one (PSM_INK_ID + 1), the ID that
    /// InkIconConverter turns into the ink's icon; the _3_ names are the same slots as Otsu names
    /// them.
    /// </summary>
    public enum MNT_CLEANING_COLOR_POSITION
    {
        MNT_COLORINDEX_Y = 1,
        MNT_COLORINDEX_LC = 2,
        MNT_COLORINDEX_C = 3,
        MNT_COLORINDEX_LM = 4,
        MNT_COLORINDEX_BK = 5,
        MNT_COLORINDEX_M = 6,
        MNT_COLORINDEX_3_Y = 1,
        MNT_COLORINDEX_3_LC = 2,
        MNT_COLORINDEX_3_C = 3,
        MNT_COLORINDEX_3_LM = 4,
        MNT_COLORINDEX_3_BK = 5,
        MNT_COLORINDEX_3_M = 6,
    }

    /// <summary>
    /// Choices of the nozzle check's cleaning count (CISSetting.Param4, the SDK's unCleaningCount).
    /// </summary>
    public enum MNT_RSCTYPE
    {
        PSMRSC_UNKNOWN = 0,
        PSMRSC_1R_4 = 1,
        PSMRSC_2R_4 = 2,
        PSMRSC_4R_4 = 4,
    }

    /// <summary>
    /// The SDK notice that ProgressDlg waits for after its job, if any.
    /// </summary>
    public enum CALLBACK_TYPE
    {
        NONE,
        PSM_PRINTERCHANGEDINFO,
    }

    /// <summary>
    /// MainWindow's printer list: icons (dataList) or a table (dataGrid).
    /// </summary>
    public enum enumViewMode
    {
        IconView,
        ListView,
    }
}
