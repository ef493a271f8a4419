/*
 * Drives the standard boost indicator scene object. Its BoostIndicator node's state machine
 * receives show, transition and hide events through the Show, Transition and Hide overrides.
 * InitializeComponents resolves the multiplier text nested under boostType for the base class.
 */
using JetBrains.Annotations;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UserInterface.BoostMode.Indicator
{
    [SceneResource("BoostMode/BoostIndicator/BoostIndicator.object")]
    public class BoostIndicatorUiControl : BoostIndicatorBaseUiControl
    {
        [UsedImplicitly]
        public static class States
        {
            public const string Show        = "show";
            public const string Transition  = "transition";
            public const string Hide        = "hide";
        }

        protected ControlNode _boostIndicator;
        protected ControlNode _boostType;
        protected BitmapTextNode _multiplierText;
        
        /// <summary>
        /// Each read returns a fresh list with exactly one entry, the multiplier text under
        /// boostType.
        /// </summary>
        protected override System.Collections.Generic.IReadOnlyCollection<BitmapTextNode> MultiplierTextCollection => new System.Collections.Generic.List<BitmapTextNode>()
        {
            _multiplierText
        };
        
        public BoostIndicatorUiControl(AbstractNode root)
            : base(root)
        {
        }

        /// <summary>
        /// Each override maps onto one BoostIndicator_ method, whose literal event string matches
        /// the States constants.
        /// </summary>
        public override void Show()
        {
            BoostIndicator_Show();
        }

        public override void Hide()
        {
            BoostIndicator_Hide();
        }

        public override void Transition()
        {
            BoostIndicator_Transition();
        }

        public void BoostIndicator_Show()
        {
            _boostIndicator.StateMachine.SendEvent("show");
        }

        public void BoostIndicator_Transition()
        {
            _boostIndicator.StateMachine.SendEvent("transition");
        }

        public void BoostIndicator_Hide()
        {
            _boostIndicator.StateMachine.SendEvent("hide");
        }

        /// <summary>
        /// Each lookup searches inside the previously found node: BoostIndicator, then boostType,
        /// then MultiplierText. The base initialization follows once the fields are assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            _boostIndicator = _sceneObject.FindById<ControlNode>("BoostIndicator");
            _boostType = _boostIndicator.FindById<ControlNode>("boostType");
            _multiplierText = _boostType.FindById<BitmapTextNode>("MultiplierText");
            base.InitializeComponents();
        }
    }
}
