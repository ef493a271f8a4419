/*
 * Controls one benefit item. InitializeComponents finds the benefitsHolderStates node and its
 * benefitHolder child, and the methods send hideBenefits, staticBenefits or animBenefits to that
 * node's state machine. AnimateBenefitAsync posts animBenefits and returns the task with the
 * cancellation token passed through, while BenefitsHolderStates_AnimBenefits sends the same event
 * synchronously and returns nothing to await. BenefitHolder exposes the inner layout group so
 * callers can add content to it.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Detail;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Logging;
using Monosyne.Renderers;
using Monosyne.Scene;
using Monosyne.Scene.Layers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Components;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Widgets.Buttons;
using Monosyne.Tools;
using Monosyne.Utils;
using Slots.Common.Screen;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using System.Numerics;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Pet {
    [NotUniquePerMoment(8)]
    [SceneResource("PetPrizeNook/Game/benefit.object", AsyncStates.PassThrough)]
    public class PetPrizeGameBenefitUiControl : LayoutElementUiControl {
        /// <summary>
        /// Event names of benefitsHolderStates; the methods below use matching string literals, not
        /// these constants.
        /// </summary>
        public static class States {
            public const string StaticBenefits = "staticBenefits";
            public const string AnimBenefits = "animBenefits";
            public const string HideBenefits = "hideBenefits";
        }
        
        protected ControlNode _benefitsHolderStates;
        protected LinearLayoutGroupNode _benefitHolder;
        
        public LinearLayoutGroupNode BenefitHolder {
            get {
                return _benefitHolder;
            }
        }
        
        public PetPrizeGameBenefitUiControl(BoundsLayoutElementNode rootNode) : 
                base(rootNode) {
        }
        
        /// <summary>
        /// Needs InitializeComponents to have run first, because _benefitsHolderStates is null
        /// until then.
        /// </summary>
        public Task AnimateBenefitAsync(CancellationToken cancellationToken) {
            return _benefitsHolderStates.PostStateMachineEventAsync("animBenefits", cancellationToken);
        }
        
        public void HideBenefit() {
            {
                this.BenefitsHolderStates_HideBenefits();
            }
        }
        
        public void BenefitsHolderStates_StaticBenefits() {
            this._benefitsHolderStates.StateMachine.SendEvent("staticBenefits");
        }
        
        public void BenefitsHolderStates_AnimBenefits() {
            this._benefitsHolderStates.StateMachine.SendEvent("animBenefits");
        }
        
        public void BenefitsHolderStates_HideBenefits() {
            this._benefitsHolderStates.StateMachine.SendEvent("hideBenefits");
        }
        
        /// <summary>
        /// benefitHolder is searched only under benefitsHolderStates, so that node must be found
        /// first; the base method runs after both fields are set.
        /// </summary>
        protected override void InitializeComponents() {
            this._benefitsHolderStates = this._sceneObject.FindById<ControlNode>("benefitsHolderStates");
            this._benefitHolder = this._benefitsHolderStates.FindById<LinearLayoutGroupNode>("benefitHolder");
            base.InitializeComponents();
        }
    }
}
