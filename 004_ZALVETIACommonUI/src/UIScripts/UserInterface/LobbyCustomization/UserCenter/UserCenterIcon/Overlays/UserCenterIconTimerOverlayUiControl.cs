/*
 * Binds the timer overlay scene and resolves two child nodes by id: a holder exposed as a
 * container, and a state-machine node that is shown or hidden by sending it the event strings in
 * States. Both lookups run in InitializeComponents before the base step, and the Show and Hide
 * helpers depend on that having happened, since they dereference the resolved node directly.
 */
namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.UserCenter.UserCenterIcon.Overlays
{
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [NotUniquePerMoment(10)]
    [SceneResource(@"LobbyCustomization/UserCenterIcon/timerHolder.object")]
    public class UserCenterIconTimerOverlayUiControl : UiControl
    {
        /// <summary>
        /// Lowercase event strings sent unchanged to the timer base node's state machine.
        /// </summary>
        public static class States
        {
            public const string Hide = "hide";
            public const string Show = "show";
        }

        protected ControlNode _timerBaseStates = null!;
        protected ControlNode _timerHolder = null!;

        public ContainerNode TimerHolder => _timerHolder;
        public ControlNode TimerState => _timerBaseStates;

        public UserCenterIconTimerOverlayUiControl(AbstractNode rootNode) : base(rootNode){}

        #region generated ui control methods
        public void TimerBaseStates_Hide() { _timerBaseStates.StateMachine.SendEvent(States.Hide); }
        public void TimerBaseStates_Show() { _timerBaseStates.StateMachine.SendEvent(States.Show); }

        protected override void InitializeComponents()
        {
            _timerBaseStates = _sceneObject.FindById<ControlNode>("timerBaseStates");
            _timerHolder = _sceneObject.FindById<ControlNode>("timerHolder");

            base.InitializeComponents();
        }
        #endregion
    }
}
