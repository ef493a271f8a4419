/*
 * Holds fixed video format and quality pairs: bik at 720p for the app client, and mp4 at 1080p for
 * social networks.
 */
namespace Slots.Common.Common
{
    public class VideoExtensionConstants
    {
        public const string AppClientFormat = "bik";
        public const string AppClientQuality = "720p";

        public const string SocialNetworkFormat = "mp4";
        public const string SocialNetworkQuality = "1080p";
    }
}
