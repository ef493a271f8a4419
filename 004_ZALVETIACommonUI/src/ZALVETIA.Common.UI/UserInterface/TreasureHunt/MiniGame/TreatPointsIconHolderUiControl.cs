/*
 * Loads a scene object from a resource, finds a benefit control and the linear layout group nested
 * in it, exposes that group to callers, and shows or hides the control by sending events to its
 * state machine, starting shown on initialization.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.TreasureHunt.MiniGame {
    [NotUniquePerMoment(6)]
    [SceneResource("TreasureHunt/MiniGame/secondaryBenefit.object")]
    public class TreatPointsIconHolderUiControl : UiControl {
        protected ControlNode _benefitControl;
        protected LinearLayoutGroupNode _iconHolder;

        public LinearLayoutGroupNode IconHolder {
            get {
                return _iconHolder;
            }
        }

        public TreatPointsIconHolderUiControl(AbstractNode rootNode) : base(rootNode) {
        }

        protected override void OnInitialize() {
            BenefitControl_Show();
        }

        /// <summary>
        /// Needs InitializeComponents to have run first, since that is where _benefitControl is
        /// assigned.
        /// </summary>
        public void BenefitControl_Show() {
            _benefitControl.StateMachine.SendEvent("show");
        }

        public void BenefitControl_Hide() {
            _benefitControl.StateMachine.SendEvent("hide");
        }

        protected override void InitializeComponents() {
            _benefitControl = _sceneObject.FindById<ControlNode>("benefitControl");
            // The icon holder is searched only within the benefit control, so it must be nested
            // under it.
            _iconHolder = _benefitControl.FindById<LinearLayoutGroupNode>("iconHolder");
            base.InitializeComponents();
        }

        public static class States {
            /// <summary>
            /// These strings match the event names that BenefitControl_Show and BenefitControl_Hide
            /// send.
            /// </summary>
            public const string Show = "show";
            public const string Hide = "hide";
        }
    }
}
