/*
 * Plain holder for a device ID, media version and format version.
 */
namespace CustomMediaTool3
{
    public class Header
    {
        public string DeviceID { get; set; }
        public string MediaVersion { get; set; }
        public string FormatVersion { get; set; }
    }
}
