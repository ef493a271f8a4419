/*
 * Closing states of a game room popup: no tokens or converted tokens.
 */
namespace ZALVETIA.Common.UI.UserInterface.GameRoom.Popups
{
    public enum GameRoomClosingPopupState
    {
        NoTokens,
        ConvertedTokens,
    }
}
