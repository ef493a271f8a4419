/*
 * Four playback modes. Default is 0 and the default value.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.VideoPlayer
{
    public enum VideoPlayerMode
    {
        Default,
        UserAction,
        Autoloop,
        HideReplayBtn
    }
}
