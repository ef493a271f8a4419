/*
 * Reports a video failure with its url and a description.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.VideoPlayer
{
    public interface IVideoPlayerEventStream
    {
        void VideoFail(string url, string description);
    }
}
