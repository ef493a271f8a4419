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
using Slots.Common.Animations;
using Slots.Common.Graphic.Art.Particles;
using Slots.Common.Localize;
using Slots.Common.Scene;
using Slots.Common.Scene.Layouts;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.V3;
using Slots.Common.Ui.Fonts;
using Slots.Common.UserInterface.UiResource;
using Slots.Common.Utils.Commands;
using Slots.Common.Utils.Progress;
using Slots.Common.Wallet.Monetary;
using Slots.Common.Wallet.Monetary.Presenting;
using System.Numerics;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Pet {
    [NotUniquePerMoment(8)]
    [SceneResource("PetPrizeNook/Game/benefit.object", AsyncStates.PassThrough)]
    public class PetPrizeGameBenefitUiControl : LayoutElementUiControl {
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
        
        protected override void InitializeComponents() {
            this._benefitsHolderStates = this._sceneObject.FindById<ControlNode>("benefitsHolderStates");
            this._benefitHolder = this._benefitsHolderStates.FindById<LinearLayoutGroupNode>("benefitHolder");
            base.InitializeComponents();
        }
    }
}
