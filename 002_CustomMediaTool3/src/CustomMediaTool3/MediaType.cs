/*
 * The three kinds of media entry; MediaInfo.IsBaseMedia tests for BaseMedia.
 */
namespace CustomMediaTool3
{
    public enum MediaType
    {
        BaseMedia,
        LocalMedia,
        UserMedia,
    }
}
