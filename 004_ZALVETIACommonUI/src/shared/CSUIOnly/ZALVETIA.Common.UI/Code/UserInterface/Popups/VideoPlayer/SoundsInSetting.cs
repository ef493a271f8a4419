/*
 * Three-state sound setting that is visible only inside its assembly. Unknown is 0 and the
 * default.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.VideoPlayer
{
    internal enum SoundsInSetting
    {
        Unknown,
        Enabled,
        Disabled
    }
}
