/*
 * Wraps the lobby background scene object and, during component initialization, finds the
 * "bgStates" control node so that derived classes can reach it through a protected field.
 */
namespace ZALVETIA.Common.UI.UserInterface.GameRoom
{
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    /// <summary>
    /// Game room lobby background control
    /// </summary>
    [SceneResource("GameRoomLobby/LobbyBackground/lobbyBackground.object")]
    public class GameRoomBackgroundUiControl : UiControl
    {
        /// <inheritdoc />
        public GameRoomBackgroundUiControl(AbstractNode node) : base(node)
        {
        }
        #pragma warning disable
        protected ControlNode _bgStates;

        /// <inheritdoc />
        protected override void InitializeComponents()
        {
            _bgStates = _sceneObject.FindById<ControlNode>("bgStates");
            // The field is assigned before base.InitializeComponents is called, so it is already
            // set while that call runs.
            base.InitializeComponents();
        }
    }
}
