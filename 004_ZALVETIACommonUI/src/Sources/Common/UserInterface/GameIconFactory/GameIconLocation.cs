/*
 * Lists the four places a game icon may be shown.
 */
namespace ZALVETIA.Common.UserInterface.GameIconFactory
{
    public enum GameIconLocation
    {
        Page,
        Contest,
        Featured,
        Other
    }
}
