/*
 * Configures the Otsu printer model on top of Clipper. Its constructor adds one ASF paper entry,
 * six ink colours on the MNT_COLORINDEX_3_* positions, and four nozzle check presets typed with
 * the MNT_AUTONOZZLECHECK3 enums. Each preset's PrinterType is set from GetType(), and the
 * converters in ClipperStructs.cs compare it with typeof(Otsu) to choose Otsu labels. CanSetting
 * gates whether this printer's settings may be shown or changed.
 */
using System.Collections.Generic;
using PSMSDK.PSMSDKWrapper;

namespace Maintenance3
{
    public class Otsu : Clipper
    {
        public Otsu()
        {
            // Only SourceType is set on this paper entry; CanSetting for Otsu does not look at
            // Papers at all.
            Papers.Add(new MediaInfo() { SourceType = Define.PSM_PAPERSOURCE_TYPE.PSM_PAPERSOURCE_ASF });

            // 色情報生成
            InkInfos.Add(new InkInfo((int)MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_3_BK, "Black"));
            // The inks are added in the order BK, LC, M, C, Y, LM, which differs from
            // SmartClipper's order BK, C, LM, LC, M, Y.
            InkInfos.Add(new InkInfo((int)MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_3_LC, "Light Cyan"));
            InkInfos.Add(new InkInfo((int)MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_3_M, "Magenta"));
            InkInfos.Add(new InkInfo((int)MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_3_C, "Cyan"));
            InkInfos.Add(new InkInfo((int)MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_3_Y, "Yellow"));
            InkInfos.Add(new InkInfo((int)MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_3_LM, "Light Magenta"));
            #region 吐出チェック
            // 吐出チェック設定レンジ情報生成
            NozzleCheckSettingRange.Add(new CISSettingRange()
            {
                // OFF
                PrinterType = this.GetType(),
                PresetID = (int)MNT_AUTONOZZLECHECK3_MODE_TYPE.MNT_AUTONOZZLECHECK3_MODE_OFF,
                Param1 = null,
                Param2_1Min = 0,
                Param2_1Max = 0,
                Param2_1Step = -1,
                Param2_2Min = 0,
                Param2_2Max = 0,
                Param2_2Step = 0,
                Param3 = null,
                Param4 = null,
                Param5 = null,
                IsEnabledParam1 = false,
                IsEnabledParam2 = false,
                IsEnabledParam3 = false,
                IsEnabledParam4 = false,
                IsEnabledParam5 = false
            });

            // Custom is the only Otsu preset with all five parameters enabled. Param2_1 runs from
            // 0 to 100 in steps of 1 (101 values), while Param2_2 is fixed at 0..0.
            NozzleCheckSettingRange.Add(new CISSettingRange()
            {
                // カスタム
                PrinterType = this.GetType(),
                PresetID = (int)MNT_AUTONOZZLECHECK3_MODE_TYPE.MNT_AUTONOZZLECHECK3_MODE_CUSTOM,
                Param1 = new List<int>() { (int)Define.PSM_AUTONOZZLECHECK3_JOB_TYPE.PSM_AUTONOZZLECHECK3_JOB_AUTO, (int)Define.PSM_AUTONOZZLECHECK3_JOB_TYPE.PSM_AUTONOZZLECHECK3_JOB_ON },
                Param2_1Min = 0,
                Param2_1Max = 100,
                Param2_1Step = 1,
                Param2_2Min = 0,
                Param2_2Max = 0,
                Param2_2Step = 0,
                Param3 = new List<int>() { (int)Define.PSM_AUTONOZZLECHECK3_COMPLEMENTARY_TYPE.PSM_AUTONOZZLECHECK3_COMPLEMENTARY_OFF,
                                                (int)Define.PSM_AUTONOZZLECHECK3_COMPLEMENTARY_TYPE.PSM_AUTONOZZLECHECK3_COMPLEMENTARY_NORMAL,
                                                (int)Define.PSM_AUTONOZZLECHECK3_COMPLEMENTARY_TYPE.PSM_AUTONOZZLECHECK3_COMPLEMENTARY_HIGHQUALITY },
                Param4 = new List<int>() {  (int)MNT_RSCTYPE.PSMRSC_UNKNOWN,
                                                (int)MNT_RSCTYPE.PSMRSC_1R_4,
                                                (int)MNT_RSCTYPE.PSMRSC_2R_4,
                                                (int)MNT_RSCTYPE.PSMRSC_4R_4},
                Param5 = new List<int>() {  (int)Define.PSM_AUTONOZZLECHECK3_ACTION_TYPE.PSM_AUTONOZZLECHECK3_ACTION_CONTINUE,
                                                (int)Define.PSM_AUTONOZZLECHECK3_ACTION_TYPE.PSM_AUTONOZZLECHECK3_ACTION_STOP },
                IsEnabledParam1 = true,
                IsEnabledParam2 = true,
                IsEnabledParam3 = true,
                IsEnabledParam4 = true,
                IsEnabledParam5 = true
            });

            // Standard enables only Param2, Param3 and Param4. Here Param2_2 runs from 10 to 1000
            // in steps of 10 and Param2_1 is fixed at 0..0, the reverse of Custom.
            NozzleCheckSettingRange.Add(new CISSettingRange()
            {
                // Standard
                PrinterType = this.GetType(),
                PresetID = (int)MNT_AUTONOZZLECHECK3_MODE_TYPE.MNT_AUTONOZZLECHECK3_MODE_STD,
                Param1 = null,
                Param2_1Min = 0,
                Param2_1Max = 0,
                Param2_1Step = 0,
                Param2_2Min = 10,
                Param2_2Max = 1000,
                Param2_2Step = 10,

                Param3 = new List<int>() { 	(int)Define.PSM_AUTONOZZLECHECK3_COMPLEMENTARY_TYPE.PSM_AUTONOZZLECHECK3_COMPLEMENTARY_OFF,
                                                (int)Define.PSM_AUTONOZZLECHECK3_COMPLEMENTARY_TYPE.PSM_AUTONOZZLECHECK3_COMPLEMENTARY_NORMAL,
                                                (int)Define.PSM_AUTONOZZLECHECK3_COMPLEMENTARY_TYPE.PSM_AUTONOZZLECHECK3_COMPLEMENTARY_HIGHQUALITY },
                Param4 = new List<int>() {  (int)MNT_RSCTYPE.PSMRSC_UNKNOWN,
                                                (int)MNT_RSCTYPE.PSMRSC_1R_4,
                                                (int)MNT_RSCTYPE.PSMRSC_2R_4,
                                                (int)MNT_RSCTYPE.PSMRSC_4R_4},
                Param5 = null,
                IsEnabledParam1 = false,
                IsEnabledParam2 = true,
                IsEnabledParam3 = true,
                IsEnabledParam4 = true,
                IsEnabledParam5 = false
            });

            // Factory reset has the same null lists, zero ranges, Param2_1Step of -1 and false
            // flags as OFF; only PresetID differs.
            NozzleCheckSettingRange.Add(new CISSettingRange()
            {
                // 出荷設定
                PrinterType = this.GetType(),
                PresetID = (int)MNT_AUTONOZZLECHECK3_MODE_TYPE.MNT_AUTONOZZLECHECK3_MODE_FACTORYRESET,
                Param1 = null,
                Param2_1Min = 0,
                Param2_1Max = 0,
                Param2_1Step = -1,
                Param2_2Min = 0,
                Param2_2Max = 0,
                Param2_2Step = 0,
                Param3 = null,
                Param4 = null,
                Param5 = null,
                IsEnabledParam1 = false,
                IsEnabledParam2 = false,
                IsEnabledParam3 = false,
                IsEnabledParam4 = false,
                IsEnabledParam5 = false
            });
            #endregion
        }


        /// <summary>
        /// このプリンタで設定を表示(変更)できるか
        /// </summary>
        public override bool CanSetting
        {
            get
            {
                // True only when IsRegistered holds and ST differs from PSM_STATUS_OFFLINE; paper
                // entries play no part here.
                if (IsRegistered && ST != Define.PSM_STATUS.PSM_STATUS_OFFLINE)
                {
                    return true;
                }

                return false;
            }
        }

    }
}
