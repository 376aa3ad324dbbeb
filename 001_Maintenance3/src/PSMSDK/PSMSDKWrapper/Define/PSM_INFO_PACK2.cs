/*
 * Same grouping as PSM_INFO_PACK1, but with the PSM_INFO_PAPER_2 paper type.
 */
namespace PSMSDK.PSMSDKWrapper.Define
{
    public struct PSM_INFO_PACK2
    {
        public PSM_INFO_PAPER_2 InfoPaper { get; private set; }
        public PSM_INFO_INKCARTRIDGE InfoInkCartridge { get; private set; }
        public PSM_INFO_MAINTENANCETANK InfoMaintenanceTank { get; private set; }
    }
}
