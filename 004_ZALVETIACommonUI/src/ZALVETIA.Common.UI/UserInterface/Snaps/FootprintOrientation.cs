/*
 * Left or right footprint orientation. Left is 0 and the default.
 */
namespace ZALVETIA.Common.UI.UserInterface.Snaps
{
    public enum FootprintOrientation
    {
        Left,
        Right
    }
}
