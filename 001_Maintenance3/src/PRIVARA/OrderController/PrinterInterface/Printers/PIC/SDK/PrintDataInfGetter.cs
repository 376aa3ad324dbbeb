/*
 * Reads the current print settings from the PIC SDK into a PrintDataInf. When the extended item
 * API is supported, every item ID from 0 to 999 is queried, and the IDs that succeed form the
 * extended dictionary. A fixed list of known IDs is then merged from that dictionary into a fresh
 * DataInf. Without that support, DataInf comes straight from the SDK's GetData and the dictionary
 * is null. The class keeps no state beyond the injected SDK and extension-function objects.
 */
using PRIVARA.OrderController.PIC;
using PRIVARA.OrderController.PrinterInterface.Utilities.PIC;
using System.Collections.Generic;
using System.Linq;

namespace PRIVARA.OrderController.PrinterInterface.Printers.PIC.SDK
{
    internal class PrintDataInfGetter
    {

        // Fields
        readonly ManagedPicSDK _sdk;
        readonly ExFunctions _ext;

        // Constructors
        public PrintDataInfGetter(ManagedPicSDK in_sdk, ExFunctions in_ext)
        {
            this._sdk = in_sdk;
            this._ext = in_ext;
        }

        // Methods (public)
        public PrintDataInf GetPrintDataInf()
        {

            // Both initializers query the extended items, because GetDataFromEx calls GetDataInfEx
            // itself. The 0 to 999 scan therefore runs twice per call, and the two results come
            // from separate reads.
            var ret = new PrintDataInf
            {
                DataInf = GetDataFromEx(),
                DataInfEx = GetDataInfEx(),
            };

            return ret;
        }

        // Methods (private)
        DataInf GetDataFromEx()
        {
            // Without extended support, the whole base struct is read in a single SDK call.
            if (!this._ext.IsGetDataOfExtendedItemSupported)
            {
                return this._sdk.GetData();
            }
            // Starts from a default DataInf, so any listed item the SDK did not return keeps the
            // struct's default values.
            var ret = new DataInf();

            var idDataDic = GetDataInfEx();

            // Only these fourteen IDs have a struct in DataInf, and they are merged in this order.
            // Other IDs that read successfully live only in the dictionary.
            foreach (var idVal in new int[] {
                (int)ExItemID.Source,
                (int)ExItemID.Margins,
                (int)ExItemID.SourceOption,
                (int)ExItemID.Page,
                (int)ExItemID.Ink,
                (int)ExItemID.Media,         // SideMargins, MediaType
                (int)ExItemID.Quality,       // MediaType, Inte, Mono, Bidi, Copies
                (int)ExItemID.ColorManagement,
                (int)ExItemID.ColorManagementEx,
                (int)ExItemID.RollAutocut,
                (int)ExItemID.AdjustNoMargins,
                (int)ExItemID.Multipage,
                (int)ExItemID.MultipageOption,
                (int)ExItemID.TrimMode,
            })
            {
                if (idDataDic.ContainsKey(idVal))
                {
                    // Every ID in the list above has a case in InfEx2Inf, so the merge always
                    // finds its target field.
                    this.InfEx2Inf(ref ret, (ExItemID)idVal, idDataDic[idVal]);
                }
            }
            return ret;
        }
        /// <summary>
        /// Returns null rather than an empty dictionary when unsupported. GetDataFromEx checks the
        /// same flag first, so it never receives that null.
        /// </summary>
        IDictionary<int, Data<int>> GetDataInfEx()
        {
            if (!this._ext.IsGetDataOfExtendedItemSupported)
            {
                return null;
            }

            var ret = new Dictionary<int, Data<int>>();
            // Probes every ID from 0 to 999, which is 1000 SDK calls per scan. An ID is kept only
            // when its call returns Error.Success, and failed IDs leave no record.
            for (int i = 0; i <= 999; ++i)
            {
                Data<int> dataEx = null;
                if (this._ext.GetDataOfExtendedItem((ExItemID)i, ref dataEx) == Error.Success)
                {
                    ret.Add(i, dataEx);
                }
            }
            return ret;
        }
        /// <summary>
        /// Casts the generic Data&lt;int&gt; to the item's typed struct and merges it into the
        /// matching field of out_inf. The parameter is passed by ref so the change lands in the
        /// caller's variable. IDs without a case change nothing and return false.
        /// </summary>
        bool InfEx2Inf(ref DataInf out_inf, ExItemID in_exItemID, Data<int> in_dataEx)
        {
            switch (in_exItemID)
            {

                case ExItemID.ColorManagementEx:
                    out_inf.stColorManagementEx.Merge(in_dataEx.Cast<int, ColorManagementEx>());
                    break;

                case ExItemID.Source:
                    out_inf.stSource.Merge(in_dataEx.Cast<int, Source>());
                    break;

                case ExItemID.Margins:
                    out_inf.stMargins.Merge(in_dataEx.Cast<int, Margins>());
                    break;

                case ExItemID.SourceOption:
                    out_inf.stSourceOption.Merge(in_dataEx.Cast<int, SourceOption>());
                    break;

                case ExItemID.Page:
                    out_inf.stPage.Merge(in_dataEx.Cast<int, Page>());
                    break;

                case ExItemID.Ink:
                    out_inf.stInk.Merge(in_dataEx.Cast<int, Ink>());
                    break;

                case ExItemID.Media:
                    out_inf.stMedia.Merge(in_dataEx.Cast<int, Media>());
                    break;

                case ExItemID.Quality:
                    out_inf.stQuality.Merge(in_dataEx.Cast<int, Quality>());
                    break;

                case ExItemID.ColorManagement:
                    out_inf.stColorManagement.Merge(in_dataEx.Cast<int, ColorManagement>());
                    break;

                case ExItemID.RollAutocut:
                    out_inf.stRollAutocut.Merge(in_dataEx.Cast<int, RollAutocut>());
                    break;

                case ExItemID.AdjustNoMargins:
                    out_inf.stAdjustNoMargins.Merge(in_dataEx.Cast<int, AdjustNoMargins>());
                    break;

                case ExItemID.Multipage:
                    out_inf.stMultipage.Merge(in_dataEx.Cast<int, Multipage>());
                    break;

                case ExItemID.MultipageOption:
                    out_inf.stMultipageOption.Merge(in_dataEx.Cast<int, MultipageOption>());
                    break;

                case ExItemID.TrimMode:
                    out_inf.stTrimMode.Merge(in_dataEx.Cast<int, TrimMode>());
                    break;

                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Compares the struct in in_inf that matches in_exItemID with the extended data through
        /// EqualsEx. IDs without a case give false.
        /// </summary>
        bool Exists(DataInf in_inf, Data<int> in_infEx, ExItemID in_exItemID)
        {
            switch (in_exItemID)
            {

                case ExItemID.ColorManagementEx:
                    return in_inf.stColorManagementEx.EqualsEx(in_infEx);

                case ExItemID.Source:
                    return in_inf.stSource.EqualsEx(in_infEx);

                case ExItemID.Margins:
                    return in_inf.stMargins.EqualsEx(in_infEx);

                case ExItemID.SourceOption:
                    return in_inf.stSourceOption.EqualsEx(in_infEx);

                case ExItemID.Page:
                    return in_inf.stPage.EqualsEx(in_infEx);

                case ExItemID.Ink:
                    return in_inf.stInk.EqualsEx(in_infEx);

                case ExItemID.Media:
                    return in_inf.stMedia.EqualsEx(in_infEx);

                case ExItemID.Quality:
                    return in_inf.stQuality.EqualsEx(in_infEx);

                case ExItemID.ColorManagement:
                    return in_inf.stColorManagement.EqualsEx(in_infEx);

                case ExItemID.RollAutocut:
                    return in_inf.stRollAutocut.EqualsEx(in_infEx);

                case ExItemID.AdjustNoMargins:
                    return in_inf.stAdjustNoMargins.EqualsEx(in_infEx);

                case ExItemID.Multipage:
                    return in_inf.stMultipage.EqualsEx(in_infEx);

                case ExItemID.MultipageOption:
                    return in_inf.stMultipageOption.EqualsEx(in_infEx);

                case ExItemID.TrimMode:
                    return in_inf.stTrimMode.EqualsEx(in_infEx);

                default:
                    return false;
            }
        }
    }
}
