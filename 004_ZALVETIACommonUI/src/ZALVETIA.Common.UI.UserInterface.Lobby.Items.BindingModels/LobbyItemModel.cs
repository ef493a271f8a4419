namespace ZALVETIA.Common.UI.UserInterface.Lobby.Items.BindingModels
{
    /// <summary>
    /// The model that one item of a lobby page (a game icon, a big icon, an inline room, a group) binds to.
    /// </summary>
    public abstract class LobbyItemModel
    {
    }
}
