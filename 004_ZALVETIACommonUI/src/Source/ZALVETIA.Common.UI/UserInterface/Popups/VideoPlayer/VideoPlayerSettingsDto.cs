/*
 * Holds the configured default start delay for HLS videos in seconds; the factory converts it to
 * milliseconds.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.VideoPlayer
{
    public class VideoPlayerSettingsDto
    {
        public int HlsVideoDefaultInitDelaySeconds { get; }

        public VideoPlayerSettingsDto(int hlsVideoDefaultInitDelaySeconds)
        {
            HlsVideoDefaultInitDelaySeconds = hlsVideoDefaultInitDelaySeconds;
        }
    }
}
