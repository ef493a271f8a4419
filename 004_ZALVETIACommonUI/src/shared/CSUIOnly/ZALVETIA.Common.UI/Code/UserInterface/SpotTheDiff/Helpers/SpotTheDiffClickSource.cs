/*
 * Which side a click came from. Left is 0 and the default.
 */
namespace ZALVETIA.Common.UI.UserInterface.SpotTheDiff.Helpers
{
    public enum SpotTheDiffClickSource
    {
        Left,
        Right,
    }
}
