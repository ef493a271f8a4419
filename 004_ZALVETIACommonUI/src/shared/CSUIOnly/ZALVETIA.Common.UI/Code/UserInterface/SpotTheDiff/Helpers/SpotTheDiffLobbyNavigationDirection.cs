/*
 * Lobby navigation direction: Left, which is 0 and the default, or Right.
 */
namespace ZALVETIA.Common.UI.UserInterface.SpotTheDiff.Helpers
{
    public enum SpotTheDiffLobbyNavigationDirection
    {
        Left,
        Right
    }
}
