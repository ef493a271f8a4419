/*
 * Three popup results numbered 0 to 2, so BackToLobby is the default value.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.MinBet
{
    public enum MinBetPopupResult
    {
        BackToLobby,
        Close,
        NotOpened
    }
}
