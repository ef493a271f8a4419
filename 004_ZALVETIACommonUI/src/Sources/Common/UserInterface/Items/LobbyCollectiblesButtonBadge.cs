/*
 * Lists the badge states a lobby collectibles button can show, starting with None.
 */
namespace ZALVETIA.Common.UserInterface.Lobby.Items
{
    /// <summary>
    /// The LobbyCollectiblesButtonBadge enum.
    /// </summary>
    public enum LobbyCollectiblesButtonBadge
    {
        None,
        Loading,
        Maintenance,
        Ready,
        New,
        Locked,
        Awme,
    }
}
