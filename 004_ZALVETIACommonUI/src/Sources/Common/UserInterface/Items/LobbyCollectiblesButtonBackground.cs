namespace ZALVETIA.Common.UserInterface.Lobby.Items
{
    /// <summary>
    /// The LobbyCollectiblesButtonBackground enum.
    /// </summary>
    public enum LobbyCollectiblesButtonBackground
    {
        Main,
        Countdown,
        Video,
        Extension
    }
}
