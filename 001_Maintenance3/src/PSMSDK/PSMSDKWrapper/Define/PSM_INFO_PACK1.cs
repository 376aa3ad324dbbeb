/*
 * Groups paper, ink cartridge and maintenance tank information; the properties can only be set
 * inside the struct.
 */
namespace PSMSDK.PSMSDKWrapper.Define
{
    public struct PSM_INFO_PACK1
    {
        public PSM_INFO_PAPER InfoPaper { get; private set; }
        public PSM_INFO_INKCARTRIDGE InfoInkCartridge { get; private set; }
        public PSM_INFO_MAINTENANCETANK InfoMaintenanceTank { get; private set; }
    }
}
