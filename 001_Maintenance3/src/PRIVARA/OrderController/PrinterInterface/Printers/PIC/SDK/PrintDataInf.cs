/*
 * Wraps a DataInf together with an optional dictionary of extended item data keyed by integer item
 * ID, plus two nullable flags. GetData answers for one item by preferring the dictionary entry and
 * falling back to the matching struct in DataInf, so callers get a Data<int> either way. Clone
 * copies DataInf and each dictionary value so the copy can be edited on its own. The static
 * EqualsEx compares the base data, then every extended ID found on either side.
 */
using PRIVARA.OrderController.PIC;
using PRIVARA.OrderController.PrinterInterface.Utilities.PIC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PRIVARA.OrderController.PrinterInterface.Printers.PIC.SDK
{
    /// <summary>
    /// Extendedも含めたPrintDataInfのラッパー。
    /// </summary>
    internal class PrintDataInf : ICloneable
    {
        public bool? Restorable
        {
            get;
            set;
        }

        public bool? IsCorrectSetting
        {
            get;
            set;
        }

        public DataInf DataInf
        {
            get;
            set;
        }

        /// <summary>
        /// Keys are ExItemID values cast to int. PrintDataInfGetter leaves this null when the
        /// extended item API is unsupported, and GetData, Clone and EqualsEx all accept a null
        /// dictionary.
        /// </summary>
        public IDictionary<int, Data<int>> DataInfEx
        {
            get;
            set;
        }

        /// <summary>
        /// A DataInfEx entry wins over DataInf: with key Quality present, the clone of that entry
        /// is returned and stQuality is not read. An ID that is missing from the dictionary and has
        /// no case in the switch returns null.
        /// </summary>
        public Data<int> GetData(ExItemID in_exItemID)
        {
            var key = (int)in_exItemID;
            if (this.DataInfEx != null && this.DataInfEx.ContainsKey(key))
            {
                // A clone is returned so the caller can change the result without altering the
                // stored entry.
                return this.DataInfEx[key].Clone();
            }

            switch (in_exItemID)
            {
                case ExItemID.ColorManagementEx: return this.DataInf.stColorManagementEx.Cast<ColorManagementEx, int>();
                case ExItemID.Source: return this.DataInf.stSource.Cast<Source, int>();
                case ExItemID.Margins: return this.DataInf.stMargins.Cast<Margins, int>();
                case ExItemID.SourceOption: return this.DataInf.stSourceOption.Cast<SourceOption, int>();
                case ExItemID.Page: return this.DataInf.stPage.Cast<Page, int>();
                case ExItemID.Ink: return this.DataInf.stInk.Cast<Ink, int>();
                case ExItemID.Media: return this.DataInf.stMedia.Cast<Media, int>();
                case ExItemID.Quality: return this.DataInf.stQuality.Cast<Quality, int>();
                case ExItemID.ColorManagement: return this.DataInf.stColorManagement.Cast<ColorManagement, int>();
                case ExItemID.RollAutocut: return this.DataInf.stRollAutocut.Cast<RollAutocut, int>();
                case ExItemID.AdjustNoMargins: return this.DataInf.stAdjustNoMargins.Cast<AdjustNoMargins, int>();
                case ExItemID.Multipage: return this.DataInf.stMultipage.Cast<Multipage, int>();
                case ExItemID.MultipageOption: return this.DataInf.stMultipageOption.Cast<MultipageOption, int>();
                case ExItemID.TrimMode: return this.DataInf.stTrimMode.Cast<TrimMode, int>();
            }
            return null;
        }

        #region ICloneable メンバ

        /// <summary>
        /// A null DataInfEx stays null in the copy, while each non-null dictionary value is cloned
        /// separately.
        /// </summary>
        public object Clone()
        {
            var ret = new PrintDataInf
            {
                Restorable = this.Restorable,
                IsCorrectSetting = this.IsCorrectSetting,
                DataInf = this.DataInf.Clone(),
                DataInfEx = this.DataInfEx?.ToDictionary(k => k.Key, v => v.Value.Clone()),
            };
            return ret;
        }

        #endregion

        public static bool EqualsEx(PrintDataInf in_inf1, PrintDataInf in_inf2)
        {
            if (in_inf1 == null && in_inf2 == null)
            {
                return true;
            }
            if (in_inf1 == null || in_inf2 == null)
            {
                return false;
            }
            return in_inf1.DataInf.EqualsEx(in_inf2.DataInf) && EqualsEx(in_inf1.DataInfEx, in_inf2.DataInfEx);
        }

        static bool EqualsEx(IDictionary<int, Data<int>> in_infEx1, IDictionary<int, Data<int>> in_infEx2)
        {
            if (in_infEx1 == null && in_infEx2 == null)
            {
                return true;
            }
            if (in_infEx1 == null || in_infEx2 == null)
            {
                return false;
            }
            // Walks the sorted union of both key sets and stops at the first ID that differs; for
            // keys {1,3} and {3,5} it checks 1, 3 and then 5.
            return in_infEx1.Keys.Union(in_infEx2.Keys).OrderBy(k => k).All(k => AssertEqualsEx(k, in_infEx1, in_infEx2));
        }

        static bool AssertEqualsEx(int in_id, IDictionary<int, Data<int>> in_dataEx1, IDictionary<int, Data<int>> in_dataEx2)
        {
            // An ID missing from a dictionary is passed as null, so an entry present on only one
            // side is compared against null.
            return (in_dataEx1.ContainsKey(in_id) ? in_dataEx1[in_id] : null).EqualsEx(in_dataEx2.ContainsKey(in_id) ? in_dataEx2[in_id] : null);
        }
    }
}
