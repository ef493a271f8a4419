/*
 * Outcome of loading a video. Successful is 0, so a value that was never set reads as success.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.VideoPlayer
{
    public enum VideoPlayerInitResult
    {
        Successful,
        Canceled,
        NotSupported,
        Failed,
        Overtime,
        StreamEmpty
    }
}
