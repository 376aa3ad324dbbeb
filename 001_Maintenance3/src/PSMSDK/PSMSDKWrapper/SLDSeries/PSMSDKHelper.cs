/*
 * Converts between the PSM SDK's paper width ID enum and its paper width enum, in both directions.
 * Values with no counterpart map to PSM_PAPERWIDTH_0 or PSM_PAPERWIDTH_ID_CURRENT. Because of
 * that, a round trip does not always return the starting value.
 */
using PSMSDK.PSMSDKWrapper.Define;


namespace PSMSDK.PSMSDKWrapper.SLDSeries
{
    /// <summary>
    /// PSMSDKを用いる上で発生する定型処理をまとめた静的クラス
    /// </summary>
    public static class PSMSDKHelper
    {
        /// <summary>
        /// PSM_PAPERWIDTH_ID 用紙幅定義IDを PSM_PAPERWIDTH に変換する
        /// </summary>
        /// <param name="widthID">用紙幅定義ID</param>
        /// <returns>用紙幅情報。変換できなかった場合はカレント用紙幅</returns>
        public static PSM_PAPERWIDTH PaperWidthIDToMm(PSM_PAPERWIDTH_ID widthID)
        {
            // Six widths map one to one. The 8.5 inch ID, the current-width ID and any other value
            // all give PSM_PAPERWIDTH_0.
            switch (widthID)
            {
                case PSM_PAPERWIDTH_ID.PSM_PAPERWIDTH_ID_35INCH:
                    return PSM_PAPERWIDTH.PSM_PAPERWIDTH_3_5INCH;
                case PSM_PAPERWIDTH_ID.PSM_PAPERWIDTH_ID_4INCH:
                    return PSM_PAPERWIDTH.PSM_PAPERWIDTH_4INCH;
                case PSM_PAPERWIDTH_ID.PSM_PAPERWIDTH_ID_5INCH:
                    return PSM_PAPERWIDTH.PSM_PAPERWIDTH_5INCH;
                case PSM_PAPERWIDTH_ID.PSM_PAPERWIDTH_ID_6INCH:
                    return PSM_PAPERWIDTH.PSM_PAPERWIDTH_6INCH;
                case PSM_PAPERWIDTH_ID.PSM_PAPERWIDTH_ID_8INCH:
                    return PSM_PAPERWIDTH.PSM_PAPERWIDTH_8INCH;
                case PSM_PAPERWIDTH_ID.PSM_PAPERWIDTH_ID_A4:
                    return PSM_PAPERWIDTH.PSM_PAPERWIDTH_A4;
                case PSM_PAPERWIDTH_ID.PSM_PAPERWIDTH_ID_85INCH:
                // The 8.5 inch ID has no width case of its own and shares the zero-width result
                // with the current-width ID.
                case PSM_PAPERWIDTH_ID.PSM_PAPERWIDTH_ID_CURRENT:
                default:
                    return PSM_PAPERWIDTH.PSM_PAPERWIDTH_0;
            }
        }

        /// <summary>
        /// 高速印刷器機の設定を用紙幅IDに変換する。
        /// </summary>
        /// <param name="width">高速印刷器機の設定</param>
        /// <returns>用紙幅ID。変換できなかった場合はカレント用紙幅</returns>
        public static PSM_PAPERWIDTH_ID PaperWidthMmToId(PSM_PAPERWIDTH width)
        {
            // PSM_PAPERWIDTH_0 and any unlisted value give PSM_PAPERWIDTH_ID_CURRENT. So
            // PSM_PAPERWIDTH_ID_85INCH, converted to a width and back, comes out as
            // PSM_PAPERWIDTH_ID_CURRENT.
            switch (width)
            {
                case PSM_PAPERWIDTH.PSM_PAPERWIDTH_3_5INCH:
                    return PSM_PAPERWIDTH_ID.PSM_PAPERWIDTH_ID_35INCH;
                case PSM_PAPERWIDTH.PSM_PAPERWIDTH_4INCH:
                    return PSM_PAPERWIDTH_ID.PSM_PAPERWIDTH_ID_4INCH;
                case PSM_PAPERWIDTH.PSM_PAPERWIDTH_5INCH:
                    return PSM_PAPERWIDTH_ID.PSM_PAPERWIDTH_ID_5INCH;
                case PSM_PAPERWIDTH.PSM_PAPERWIDTH_6INCH:
                    return PSM_PAPERWIDTH_ID.PSM_PAPERWIDTH_ID_6INCH;
                case PSM_PAPERWIDTH.PSM_PAPERWIDTH_8INCH:
                    return PSM_PAPERWIDTH_ID.PSM_PAPERWIDTH_ID_8INCH;
                case PSM_PAPERWIDTH.PSM_PAPERWIDTH_A4:
                    return PSM_PAPERWIDTH_ID.PSM_PAPERWIDTH_ID_A4;
                case PSM_PAPERWIDTH.PSM_PAPERWIDTH_0:
                default:
                    return PSM_PAPERWIDTH_ID.PSM_PAPERWIDTH_ID_CURRENT;
            }
        }
    }
}
