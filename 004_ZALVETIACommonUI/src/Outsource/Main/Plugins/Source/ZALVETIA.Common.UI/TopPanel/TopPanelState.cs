/*
 * Modes of the top panel: lobby, plugin, or golden-room lobby.
 */
namespace ZALVETIA.Common.UserInterface.TopPanel
{
    public enum TopPanelState
    {
        Lobby,
        Plugin,
        LobbyGoldenRoom
    }
}
