using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Lobby.Items
{
    /// <summary>
    /// The base of the lobby page items: the item places its content in its container.
    /// </summary>
    public abstract class LobbyUiControl : UiControl
    {
        protected LobbyUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public abstract AbstractNode Container { get; }
    }
}
