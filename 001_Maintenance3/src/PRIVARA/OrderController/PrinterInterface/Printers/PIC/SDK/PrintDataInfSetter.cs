/*
 * Writes a PrintDataInf back to the printer through the extended item API only, sending each
 * extended dictionary entry in turn. Known IDs go first in a fixed order, then any remaining IDs,
 * while a short list of IDs is never sent. DataInf itself is not written; its Quality value only
 * decides whether ID 150 may be sent.
 */
using PRIVARA.OrderController.PIC;
using System.Collections.Generic;
using System.Linq;

namespace PRIVARA.OrderController.PrinterInterface.Printers.PIC.SDK
{
    internal class PrintDataInfSetter
    {

        // Fields
        readonly ManagedPicSDK _sdk;
        readonly ExFunctions _ext;

        // Constructors
        public PrintDataInfSetter(ManagedPicSDK in_sdk, ExFunctions in_ext)
        {
            this._sdk = in_sdk;
            this._ext = in_ext;
        }

        // Methods (public)
        public Error SetPrintDataInf(PrintDataInf in_inf)
        {
            return this.SetDataInfEx(in_inf.DataInf, in_inf.DataInfEx);
        }

        // Methods (private)
        Error SetDataInfEx(DataInf in_inf, IDictionary<int, Data<int>> in_infEx)
        {
            // Without extended support nothing is written at all, not even through the plain SDK,
            // and InvalidFunction is returned.
            if (!this._ext.IsGetDataOfExtendedItemSupported)
            {
                return Error.InvalidFunction;
            }

            // 確実に後から設定するキー(定義次第)
            var definedIDs = new int[]
            {
                (int)ExItemID.Source,               // MediaSize, Margins, SourceOption
                (int)ExItemID.Margins,
                (int)ExItemID.SourceOption,
                (int)ExItemID.Page,
                (int)ExItemID.Ink,
                (int)ExItemID.Media,                // SideMargins, MediaType
                (int)ExItemID.Quality,              // MediaType, Inte, Mono, Bidi, Copies
                (int)ExItemID.ColorManagement,
                (int)ExItemID.ColorManagementEx,
                (int)ExItemID.RollAutocut,
                (int)ExItemID.AdjustNoMargins,
                (int)ExItemID.Multipage,
                (int)ExItemID.MultipageOption,
                (int)ExItemID.TrimMode,
                50,
                51,
                52,
                70,
                71,
                72,
                90,
                91,
                110,
                40,
                41,
                42,
                43,
                44,
                45,
                46,
                47,
                150,
                190,
                210,
                230,
                48,
                270,
            };
            // 常に設定できないキーの定義
            var unsupportedIDs = new int[]
            {
                92,
                130,
                170,
                250,
                264,
            };

            // Intersect keeps the order of definedIDs and drops duplicates, so known IDs present
            // in the dictionary are written in the listed order. in_infEx must not be null here.
            var presentDefinedIDs = definedIDs.Intersect(in_infEx.Keys);
            // Leftover keys follow in dictionary order. An ID in unsupportedIDs is skipped even
            // when the dictionary holds it.
            var restIDs = in_infEx.Keys.Where(k => !unsupportedIDs.Contains(k) && !presentDefinedIDs.Contains(k));
            var setAccessKeys = presentDefinedIDs.Concat(restIDs);
            var ret = Error.Success;
            foreach (var id in setAccessKeys)
            {
                if (id == 150 && in_inf.stQuality.lValue != -1)
                {       // SIPの標準Qualityは常に-1なのでこのIDは列挙された以外は常に設定しない（USB切断等の異常が発生するため）
                    continue;
                }
                var err = this._ext.SetDataOfExtendedItem((ExItemID)id, (in_infEx[id]));
                // Every ID is still attempted after a failure, but only the first error is kept.
                // If the second and fourth calls fail, the second call's error is returned.
                if (ret == Error.Success)
                {
                    ret = err;
                }
            }
            return ret;

        }
    }
}
