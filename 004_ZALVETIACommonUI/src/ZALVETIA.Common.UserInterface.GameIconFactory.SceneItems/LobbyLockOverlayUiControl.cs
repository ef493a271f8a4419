/*
 * A lobby lock overlay that writes a level string into a text node and shows or hides itself by
 * sending events to the state machine of its LockStates node.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UserInterface.GameIconFactory.SceneItems
{
    /// <summary>
    /// The lock overlay of a lobby icon: the level that unlocks the machine, shown with the lock's animation.
    /// </summary>
    [SceneResource("Lobby/OverlayIcons/overlayLockTitle.object")]
    [NotUniquePerMoment(50)]
    public class LobbyLockOverlayUiControl : UiControl, ILobbyLockOverlayUiControl
    {
        /// <summary>
        /// Event names sent to the LockStates state machine; they must match that machine's
        /// transitions in the scene file.
        /// </summary>
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
        }

        protected ControlNode _lockStates;
        protected BitmapTextNode _levelText;

        public LobbyLockOverlayUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public AbstractNode Node => this;

        public void Show(string level)
        {
            // The text is written before the show event, so the level is already in place when the
            // show state starts.
            _levelText.TextRenderer.Text = level;
            _lockStates.StateMachine.SendEvent(States.Show);
        }

        public void Hide()
        {
            _lockStates.StateMachine.SendEvent(States.Hide);
        }

        protected override void InitializeComponents()
        {
            _lockStates = _sceneObject.FindById<ControlNode>("LockStates");
            _levelText = _lockStates.FindById<BitmapTextNode>("LevelText");
            base.InitializeComponents();
        }
    }
}
