/*
 * A tooltip that shows one integer and is shown or hidden by sending string events to the state
 * machine of a single scene node. InitializeComponents finds the state node, then the text node
 * inside it, and then calls the base initializer. Show and Hide forward to the matching state
 * events, and SetRequiredTreats writes the number.
 */
namespace ZALVETIA.Common.UI.UserInterface.Pet.V2
{
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [SceneResource("PetCommon/ProgressBar/yettiToolTip.object")]
    public class PetMilestoneTooltipV2UiControl : UiControl
    {
        /// <summary>
        /// The node whose state machine receives every event this class sends; _valueToolTip is
        /// searched for inside it.
        /// </summary>
        protected ControlNode _tooltipStates;
        protected BitmapTextNode _valueToolTip;

        public PetMilestoneTooltipV2UiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        public void SetRequiredTreats(int value)
        {
            // The integer goes through the renderer's Number property, so no string formatting
            // happens here.
            this._valueToolTip.TextRenderer.Number = value;
        }

        public void Show()
        {
            TooltipStates_Show();
        }

        public void Hide()
        {
            TooltipStates_Hide();
        }

        #region State Management Code Region
        #region Sync Methods
        public void TooltipStates_Default()
        {
            this._tooltipStates.StateMachine.SendEvent(States.Default);
        }

        public void TooltipStates_Init()
        {
            this._tooltipStates.StateMachine.SendEvent(States.Init);
        }

        public void TooltipStates_Show()
        {
            this._tooltipStates.StateMachine.SendEvent(States.Show);
        }

        public void TooltipStates_Hide()
        {
            this._tooltipStates.StateMachine.SendEvent(States.Hide);
        }
        #endregion
        #endregion

        #region Constants
        /// <summary>
        /// These strings pass unchanged to SendEvent, so they have to agree with the event names in
        /// the scene's state machine.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Init = "init";
            public const string Show = "show";
            public const string Hide = "hide";
        }
        #endregion

        protected override void InitializeComponents()
        {
            // _valueToolTip is looked up under _tooltipStates, so this lookup must come first.
            this._tooltipStates = this._sceneObject.FindById<ControlNode>("tooltipStates");
            this._valueToolTip = this._tooltipStates.FindById<BitmapTextNode>("valueToolTip");

            base.InitializeComponents();
        }
    }
}
