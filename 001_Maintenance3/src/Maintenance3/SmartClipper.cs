/*
 * Configures the SmartClipper printer model on top of Clipper. Its constructor adds six ink
 * colours on the MNT_COLORINDEX_* positions and five nozzle check presets typed with the
 * MNT_AUTONOZZLECHECK enums. PrinterType lets the converters in ClipperStructs.cs choose
 * SmartClipper labels, and SCOnlyEnable4RadioConverter counts instances of this class. Unlike
 * Otsu, the constructor adds no paper entries. CanSetting also requires a named paper, so settings
 * stay unavailable until Papers holds an entry with a non-empty Name.
 */
using BaseLibrary.Common;
using PSMSDK.PSMSDKWrapper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Maintenance3
{
    public class SmartClipper : Clipper
    {
        public SmartClipper()
        {
            // 色情報生成
           InkInfos.Add(new InkInfo((int)MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_BK, "Black"));
            // The inks are added in the order BK, C, LM, LC, M, Y; Otsu uses a different order and
            // different colour positions.
            InkInfos.Add(new InkInfo((int)MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_C, "Cyan"));
            InkInfos.Add(new InkInfo((int)MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_LM, "Light Magenta"));
            InkInfos.Add(new InkInfo((int)MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_LC, "Light Cyan"));
            InkInfos.Add(new InkInfo((int)MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_M, "Magenta"));
            InkInfos.Add(new InkInfo((int)MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_Y, "Yellow"));

            #region 吐出チェック
            // 吐出チェック設定レンジ情報生成
            NozzleCheckSettingRange.Add(new CISSettingRange()
            {
                // カスタム
                PrinterType = this.GetType(),
                PresetID = (int)MNT_AUTONOZZLECHECK_MODE_TYPE.MNT_AUTONOZZLECHECK_MODE_CUSTOM,
                Param1 = new List<int>() { (int)Define.PSM_AUTONOZZLECHECK_JOB_TYPE.PSM_AUTONOZZLECHECK_JOB_AUTO, (int)Define.PSM_AUTONOZZLECHECK_JOB_TYPE.PSM_AUTONOZZLECHECK_JOB_ON },
                Param2_1Min = 0,
                Param2_1Max = 100,
                Param2_1Step = 1,
                Param2_2Min = 0,
                Param2_2Max = 0,
                Param2_2Step = 0,
                Param3 = new List<int>() { (int)Define.PSM_AUTONOZZLECHECK_COMPLEMENTARY_TYPE.PSM_AUTONOZZLECHECK_COMPLEMENTARY_OFF,
                                            (int)Define.PSM_AUTONOZZLECHECK_COMPLEMENTARY_TYPE.PSM_AUTONOZZLECHECK_COMPLEMENTARY_NORMAL },
                Param4 = new List<int>() {  (int)MNT_RSCTYPE.PSMRSC_UNKNOWN,
                                            (int)MNT_RSCTYPE.PSMRSC_1R_4,
                                            (int)MNT_RSCTYPE.PSMRSC_2R_4,
                                            (int)MNT_RSCTYPE.PSMRSC_4R_4 },
                Param5 = new List<int>() {  (int)Define.PSM_AUTONOZZLECHECK_ACTION_TYPE.PSM_AUTONOZZLECHECK_ACTION_CONTINUE,
                                            (int)Define.PSM_AUTONOZZLECHECK_ACTION_TYPE.PSM_AUTONOZZLECHECK_ACTION_STOP },
                IsEnabledParam1 = true,
                IsEnabledParam2 = true,
                IsEnabledParam3 = true,
                IsEnabledParam4 = true,
                IsEnabledParam5 = true
            });

            // Paper-save, Standard and Custom have identical ranges and lists and differ only in
            // PresetID. All five parameters are enabled, Param2_1 runs from 0 to 100 in steps of
            // 1, and Param2_2 is fixed at 0..0. Param3 offers two complement choices (OFF,
            // NORMAL), where Otsu offers three.
            NozzleCheckSettingRange.Add(new CISSettingRange()
            {
                // 高速
                PrinterType = this.GetType(),
                PresetID = (int)MNT_AUTONOZZLECHECK_MODE_TYPE.MNT_AUTONOZZLECHECK_MODE_PAPERSAVE,
                Param1 = new List<int>() { (int)Define.PSM_AUTONOZZLECHECK_JOB_TYPE.PSM_AUTONOZZLECHECK_JOB_AUTO, (int)Define.PSM_AUTONOZZLECHECK_JOB_TYPE.PSM_AUTONOZZLECHECK_JOB_ON },
                Param2_1Min = 0,
                Param2_1Max = 100,
                Param2_1Step = 1,
                Param2_2Min = 0,
                Param2_2Max = 0,
                Param2_2Step = 0,
                Param3 = new List<int>() { (int)Define.PSM_AUTONOZZLECHECK_COMPLEMENTARY_TYPE.PSM_AUTONOZZLECHECK_COMPLEMENTARY_OFF,
                                            (int)Define.PSM_AUTONOZZLECHECK_COMPLEMENTARY_TYPE.PSM_AUTONOZZLECHECK_COMPLEMENTARY_NORMAL},
                Param4 = new List<int>() {  (int)MNT_RSCTYPE.PSMRSC_UNKNOWN,
                                            (int)MNT_RSCTYPE.PSMRSC_1R_4,
                                            (int)MNT_RSCTYPE.PSMRSC_2R_4,
                                            (int)MNT_RSCTYPE.PSMRSC_4R_4 },
                Param5 = new List<int>() {  (int)Define.PSM_AUTONOZZLECHECK_ACTION_TYPE.PSM_AUTONOZZLECHECK_ACTION_CONTINUE,
                                            (int)Define.PSM_AUTONOZZLECHECK_ACTION_TYPE.PSM_AUTONOZZLECHECK_ACTION_STOP },
                IsEnabledParam1 = true,
                IsEnabledParam2 = true,
                IsEnabledParam3 = true,
                IsEnabledParam4 = true,
                IsEnabledParam5 = true
            });

            // Unlike Otsu's Standard preset, which disables Param1 and Param5 and uses the
            // Param2_2 range, this one enables every parameter with the same values as Custom.
            NozzleCheckSettingRange.Add(new CISSettingRange()
            {
                // 標準
                PrinterType = this.GetType(),
                PresetID = (int)MNT_AUTONOZZLECHECK_MODE_TYPE.MNT_AUTONOZZLECHECK_MODE_STD,
                Param1 = new List<int>() { (int)Define.PSM_AUTONOZZLECHECK_JOB_TYPE.PSM_AUTONOZZLECHECK_JOB_AUTO, (int)Define.PSM_AUTONOZZLECHECK_JOB_TYPE.PSM_AUTONOZZLECHECK_JOB_ON },
                Param2_1Min = 0,
                Param2_1Max = 100,
                Param2_1Step = 1,
                Param2_2Min = 0,
                Param2_2Max = 0,
                Param2_2Step = 0,
                Param3 = new List<int>() { (int)Define.PSM_AUTONOZZLECHECK_COMPLEMENTARY_TYPE.PSM_AUTONOZZLECHECK_COMPLEMENTARY_OFF,
                                            (int)Define.PSM_AUTONOZZLECHECK_COMPLEMENTARY_TYPE.PSM_AUTONOZZLECHECK_COMPLEMENTARY_NORMAL},
                Param4 = new List<int>() {  (int)MNT_RSCTYPE.PSMRSC_UNKNOWN,
                                            (int)MNT_RSCTYPE.PSMRSC_1R_4,
                                            (int)MNT_RSCTYPE.PSMRSC_2R_4,
                                            (int)MNT_RSCTYPE.PSMRSC_4R_4 },
                Param5 = new List<int>() {  (int)Define.PSM_AUTONOZZLECHECK_ACTION_TYPE.PSM_AUTONOZZLECHECK_ACTION_CONTINUE,
                                            (int)Define.PSM_AUTONOZZLECHECK_ACTION_TYPE.PSM_AUTONOZZLECHECK_ACTION_STOP },
                IsEnabledParam1 = true,
                IsEnabledParam2 = true,
                IsEnabledParam3 = true,
                IsEnabledParam4 = true,
                IsEnabledParam5 = true
            });

            // OFF leaves every list null and every flag false, with Param2_1Step set to -1,
            // matching the Otsu OFF entry.
            NozzleCheckSettingRange.Add(new CISSettingRange()
            {
                // OFF
                PrinterType = this.GetType(),
                PresetID = (int)MNT_AUTONOZZLECHECK_MODE_TYPE.MNT_AUTONOZZLECHECK_MODE_OFF,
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

            // Factory reset repeats the OFF values and differs only in PresetID.
            NozzleCheckSettingRange.Add(new CISSettingRange()
            {
                // 出荷設定
                PrinterType = this.GetType(),
                PresetID = (int)MNT_AUTONOZZLECHECK_MODE_TYPE.MNT_AUTONOZZLECHECK_MODE_FACTORYRESET,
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
                // Being registered and not offline is required but not enough here; a named paper
                // is also needed.
                if (IsRegistered && ST != Define.PSM_STATUS.PSM_STATUS_OFFLINE)
                {
                    // ロール紙が登録されていない場合はfalse
                    if (Papers.Where(y => !String.IsNullOrEmpty(y.Name)).Count() <= 0)
                    {
                        // Any paper with a non-empty Name counts, whatever its SourceType. For
                        // example, one named roll entry plus one unnamed ASF entry gives a count
                        // of 1 and passes, while no named entries gives 0 and returns false.
                        return false;
                    }
                    return true;
                }

                // An unregistered or offline printer is rejected before Papers is looked at.
                return false;
            }
        }

    }

}
