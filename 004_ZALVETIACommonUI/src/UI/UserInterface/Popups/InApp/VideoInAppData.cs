/*
 * Immutable record of how long an in-app video was played and replayed and how long it is, all in
 * seconds.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.InApp
{
    public class VideoInAppData
    {
        public int VideoLengthSeconds { get; }

        public int ReplayLengthSeconds { get; }

        public int OriginalLengthSeconds { get; }

        public VideoInAppData(int videoLengthSeconds, int replayLengthSeconds, int originalLengthSeconds)
        {
            VideoLengthSeconds = videoLengthSeconds;
            ReplayLengthSeconds = replayLengthSeconds;
            OriginalLengthSeconds = originalLengthSeconds;
        }
    }
}
