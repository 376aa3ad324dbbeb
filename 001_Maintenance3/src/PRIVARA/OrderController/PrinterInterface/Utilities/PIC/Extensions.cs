/*
 * Extension methods for the PIC printer-setting types: unit conversion between WPF Size, LongSize
 * and decimals via PicDef.RATIO, and copy, merge, compare and text helpers for Data<T> and
 * DataInf. The DataInf helpers walk the same nineteen setting groups and hand each one to the
 * matching Data<T> helper. Merge is the path the SDK wrappers use: it writes the second object's
 * values into the first and reports through bIsSetting whether anything differed, which callers
 * use to decide whether to send the settings back to the driver.
 */
using PRIVARA.OrderController.PIC;
using System;
using System.Windows;

namespace PRIVARA.OrderController.PrinterInterface.Utilities.PIC
{
    static class DecimalExtensions
    {
        /// <summary>
        /// Multiplies by 2.54 and then by PicDef.RATIO, so an input of 2 gives 5.08 × RATIO.
        /// </summary>
        public static decimal ToMM(this decimal in_inch) => in_inch * 2.54m * PicDef.RATIO;
    }

    static class SizeExtensions
    {
        /// <summary>
        /// Divides each dimension by RATIO and rounds half away from zero, so a quotient of 12.5
        /// becomes 13 and -12.5 becomes -13. Going back through ToSize multiplies by RATIO again,
        /// so any fraction lost here is not restored.
        /// </summary>
        public static LongSize ToLongSize(this Size in_size)
        {
            return new LongSize
            {
                width = (int)Math.Round((decimal)in_size.Width / PicDef.RATIO, MidpointRounding.AwayFromZero),
                height = (int)Math.Round((decimal)in_size.Height / PicDef.RATIO, MidpointRounding.AwayFromZero)
            };
        }
    }

    static class LongSizeExtensions
    {
        public static Size ToSize(this LongSize in_size) => new Size(in_size.width * (double)PicDef.RATIO, in_size.height * (double)PicDef.RATIO);
        public static LongSize Clone(this LongSize in_size) => new LongSize { width = in_size.width, height = in_size.height };
    }

    static class DataExtensions
    {
        /// <summary>
        /// Tests the bit with value 2 in lAttribute: an attribute of 3 or 2 gives true, 4 or 1
        /// gives false.
        /// </summary>
        public static bool IsRollPaper(this Data<Source> in_data) => (in_data.lAttribute & 2) != 0;

        /// <summary>
        /// Copies field by field into a Data of another value type. lValue is not assigned, so only
        /// nValue carries the number across. Unlike Clone, stPaperSize is assigned directly rather
        /// than through LongSize.Clone.
        /// </summary>
        public static Data<TAfter> Cast<TBefore, TAfter>(this Data<TBefore> in_data) where TBefore : struct where TAfter : struct => new Data<TAfter>
        {
            bIsFixValue = in_data.bIsFixValue,
            bIsSetting = in_data.bIsSetting,
            lAttribute = in_data.lAttribute,
            lResult = in_data.lResult,
            nOption1 = in_data.nOption1,
            nOption2 = in_data.nOption2,
            nValue = in_data.nValue,
            stPaperSize = in_data.stPaperSize
        };

        /// <summary>
        /// dataを更新する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="in_data1"></param>
        /// <param name="in_data2"></param>
        /// <returns>更新されたか</returns>
        public static bool Merge<T>(this Data<T> in_data1, Data<T> in_data2) where T : struct
        {
            // Each comparison must run before its assignment, otherwise the fields would already
            // be equal and no change would be seen. The flag is OR-ed, so once set it stays set.
            // For example, a paper width of 100 against 120 sets it even if every other field
            // matches.
            in_data1.bIsSetting |= !in_data1.lValue.Equals(in_data2.lValue);
            in_data1.lValue = in_data2.lValue;
            in_data1.bIsSetting |= !in_data1.lAttribute.Equals(in_data2.lAttribute);
            in_data1.lAttribute = in_data2.lAttribute;
            in_data1.bIsSetting |= !in_data1.nOption1.Equals(in_data2.nOption1);
            in_data1.nOption1 = in_data2.nOption1;
            in_data1.bIsSetting |= !in_data1.nOption2.Equals(in_data2.nOption2);
            in_data1.nOption2 = in_data2.nOption2;
            in_data1.bIsSetting |= !in_data1.stPaperSize.width.Equals(in_data2.stPaperSize.width) || !in_data1.stPaperSize.height.Equals(in_data2.stPaperSize.height);
            in_data1.stPaperSize = in_data2.stPaperSize;

            // Returns the flag as a whole, so it is true whenever bIsSetting was already true
            // before the call, even if nothing differed. nValue, bIsFixValue and lResult are
            // neither compared nor copied.
            return in_data1.bIsSetting;
        }

        /// <summary>
        /// Copies lValue and clones the paper size through LongSize.Clone; nValue is not assigned
        /// here.
        /// </summary>
        public static Data<T> Clone<T>(this Data<T> in_data) where T : struct => new Data<T>
        {
            bIsFixValue = in_data.bIsFixValue,
            bIsSetting = in_data.bIsSetting,
            lAttribute = in_data.lAttribute,
            lResult = in_data.lResult,
            lValue = in_data.lValue,
            nOption1 = in_data.nOption1,
            nOption2 = in_data.nOption2,
            stPaperSize = in_data.stPaperSize.Clone()
        };

        /// <summary>
        /// Compares by nValue rather than lValue, which lets two Data objects with different value
        /// types be compared. bIsSetting, bIsFixValue and lResult are ignored. Only the case where
        /// both are null is handled before members are read.
        /// </summary>
        public static bool EqualsEx<T1, T2>(this Data<T1> in_data1, Data<T2> in_data2)
            where T1 : struct
            where T2 : struct
        {
            if (in_data1 == null && in_data2 == null) return true;

            return true
                && in_data1.lAttribute.Equals(in_data2.lAttribute)
                && in_data1.nValue.Equals(in_data2.nValue)
                && in_data1.nOption1.Equals(in_data2.nOption1)
                && in_data1.nOption2.Equals(in_data2.nOption2)
                && in_data1.stPaperSize.width.Equals(in_data2.stPaperSize.width)
                && in_data1.stPaperSize.height.Equals(in_data2.stPaperSize.height);
        }

        public static string ToStringEx<T>(this Data<T> in_data) where T : struct
        {
            // A null input yields an empty string. Otherwise the output lists the attribute,
            // nValue with lValue in parentheses and the value type's name, both options, and the
            // paper size as width x height.
            if (in_data == null) return string.Empty;
            return $"lAttribute:[{in_data.lAttribute}], lValue:[{in_data.nValue}({in_data.lValue}) - {typeof(T).Name}], nOption1:[{in_data.nOption1}], nOption2:[{in_data.nOption2}], stPaperSize:[{in_data.stPaperSize.width}x{in_data.stPaperSize.height}]";
        }
    }

    static class DataInfExtensions
    {
        /// <summary>
        /// Uses |= rather than || so every group is merged even after an earlier one reports a
        /// change; with short-circuiting, later groups would keep stale values. The result is true
        /// if any group's Merge returned true.
        /// </summary>
        public static bool Merge(this DataInf in_inf1, DataInf in_inf2)
        {
            var ret = false;

            ret |= in_inf1.stAdjustNoMargins.Merge(in_inf2.stAdjustNoMargins);
            ret |= in_inf1.stBiDirectional.Merge(in_inf2.stBiDirectional);
            ret |= in_inf1.stColorManagement.Merge(in_inf2.stColorManagement);
            ret |= in_inf1.stColorManagementEx.Merge(in_inf2.stColorManagementEx);
            ret |= in_inf1.stCopies.Merge(in_inf2.stCopies);
            ret |= in_inf1.stInk.Merge(in_inf2.stInk);
            ret |= in_inf1.stMargins.Merge(in_inf2.stMargins);
            ret |= in_inf1.stMedia.Merge(in_inf2.stMedia);
            ret |= in_inf1.stMultipage.Merge(in_inf2.stMultipage);
            ret |= in_inf1.stMultipageOption.Merge(in_inf2.stMultipageOption);
            ret |= in_inf1.stOrientation.Merge(in_inf2.stOrientation);
            ret |= in_inf1.stPage.Merge(in_inf2.stPage);
            ret |= in_inf1.stPIMPrintable.Merge(in_inf2.stPIMPrintable);
            ret |= in_inf1.stQuality.Merge(in_inf2.stQuality);
            ret |= in_inf1.stRollAutocut.Merge(in_inf2.stRollAutocut);
            ret |= in_inf1.stRollLength.Merge(in_inf2.stRollLength);
            ret |= in_inf1.stSource.Merge(in_inf2.stSource);
            ret |= in_inf1.stSourceOption.Merge(in_inf2.stSourceOption);
            ret |= in_inf1.stTrimMode.Merge(in_inf2.stTrimMode);

            return ret;
        }

        /// <summary>
        /// Each group is copied through Data&lt;T&gt;.Clone, so the new DataInf gets its own Data
        /// objects and paper sizes.
        /// </summary>
        public static DataInf Clone(this DataInf in_inf) => new DataInf
        {
            stAdjustNoMargins = in_inf.stAdjustNoMargins.Clone(),
            stBiDirectional = in_inf.stBiDirectional.Clone(),
            stColorManagement = in_inf.stColorManagement.Clone(),
            stColorManagementEx = in_inf.stColorManagementEx.Clone(),
            stCopies = in_inf.stCopies.Clone(),
            stInk = in_inf.stInk.Clone(),
            stMargins = in_inf.stMargins.Clone(),
            stMedia = in_inf.stMedia.Clone(),
            stMultipage = in_inf.stMultipage.Clone(),
            stMultipageOption = in_inf.stMultipageOption.Clone(),
            stOrientation = in_inf.stOrientation.Clone(),
            stPage = in_inf.stPage.Clone(),
            stPIMPrintable = in_inf.stPIMPrintable.Clone(),
            stQuality = in_inf.stQuality.Clone(),
            stRollAutocut = in_inf.stRollAutocut.Clone(),
            stRollLength = in_inf.stRollLength.Clone(),
            stSource = in_inf.stSource.Clone(),
            stSourceOption = in_inf.stSourceOption.Clone(),
            stTrimMode = in_inf.stTrimMode.Clone()
        };

        /// <summary>
        /// &amp;= evaluates all nineteen group comparisons; the result is true only if every one
        /// matches. Two null inputs count as equal.
        /// </summary>
        public static bool EqualsEx(this DataInf in_inf1, DataInf in_inf2)
        {
            var ret = true;
            if (in_inf1 == null && in_inf2 == null) return true;

            ret &= in_inf1.stAdjustNoMargins.EqualsEx(in_inf2.stAdjustNoMargins);
            ret &= in_inf1.stBiDirectional.EqualsEx(in_inf2.stBiDirectional);
            ret &= in_inf1.stColorManagement.EqualsEx(in_inf2.stColorManagement);
            ret &= in_inf1.stColorManagementEx.EqualsEx(in_inf2.stColorManagementEx);
            ret &= in_inf1.stCopies.EqualsEx(in_inf2.stCopies);
            ret &= in_inf1.stInk.EqualsEx(in_inf2.stInk);
            ret &= in_inf1.stMargins.EqualsEx(in_inf2.stMargins);
            ret &= in_inf1.stMedia.EqualsEx(in_inf2.stMedia);
            ret &= in_inf1.stMultipage.EqualsEx(in_inf2.stMultipage);
            ret &= in_inf1.stMultipageOption.EqualsEx(in_inf2.stMultipageOption);
            ret &= in_inf1.stOrientation.EqualsEx(in_inf2.stOrientation);
            ret &= in_inf1.stPage.EqualsEx(in_inf2.stPage);
            ret &= in_inf1.stPIMPrintable.EqualsEx(in_inf2.stPIMPrintable);
            ret &= in_inf1.stQuality.EqualsEx(in_inf2.stQuality);
            ret &= in_inf1.stRollAutocut.EqualsEx(in_inf2.stRollAutocut);
            ret &= in_inf1.stRollLength.EqualsEx(in_inf2.stRollLength);
            ret &= in_inf1.stSource.EqualsEx(in_inf2.stSource);
            ret &= in_inf1.stSourceOption.EqualsEx(in_inf2.stSourceOption);
            ret &= in_inf1.stTrimMode.EqualsEx(in_inf2.stTrimMode);
            return ret;
        }
    }
}
