/*
 * Payment page for a pet pass offer. It finds the scene nodes beneath the PetPopup root and lets
 * callers insert a background image, benefit icons and odds disclosure content. It shows the cost
 * on the buy button and passes buy clicks on through BuyBtnClicked. The result type is
 * PurchasePopupResult, but this class never closes the popup or sets a result itself. The
 * background state is switched by sending regularBg or holderBg to its state machine.
 */
using System;
using ZALVETIA.Common.UI.Model.Payment;
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UserInterface.BenefitIcons;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Popups {
    [SceneResource("PetSweetPass/PaymentPage/scene.object")]
    public class PetSweetPassPaymentPagePopup : PopupV3Layout<PurchasePopupResult>, IOddsHolderUiControl {

        public static class States {
            #region States type

            public const string RegularBg = "regularBg";
            public const string HolderBg = "holderBg";
            public const string Up = "up";

            #endregion
        }

        /// <summary>
        /// Raised once OnInitialize has wired the buy button. Because it is invoked through ?.,
        /// clicks with no subscriber are ignored.
        /// </summary>
        public event Action BuyBtnClicked;

        protected BoundsLayoutElementNode _petPopup;
        protected ControlNode _bgHolderStates;
        protected ButtonNode _closeBtn;
        protected ButtonNode _buyBtn;
        protected ControlNode _benefitsIconsHolder;
        protected ControlNode _oddsDisclosureHolder;

        /// <summary>
        /// Returned as a ContainerNode to satisfy IOddsHolderUiControl, though the field is a
        /// ControlNode.
        /// </summary>
        public ContainerNode OddsDisclosureHolder {
            get {
                return _oddsDisclosureHolder;
            }
        }

        protected ContainerNode _bgHolder;
        protected BitmapTextNode _valueTxt;

        /// <summary>
        /// Write-only. The value is formatted once and written to the text node inside the buy
        /// button, and the number itself is not kept, so reading it back means reading the text.
        /// </summary>
        public double Cost { set { _valueTxt.TextRenderer.Text = value.ToCommaSeparatedStringWithFractional(); } }

        public PetSweetPassPaymentPagePopup(ContainerNode node) : base(node) { }

        protected override void OnInitialize() {
            base.OnInitialize();
            _buyBtn.Clicked += () => { BuyBtnClicked?.Invoke(); };
        }

        public void SetBg(WebImageNode background) {
            // Each call adds another child to the holder; nothing here removes an earlier
            // background.
            _bgHolder.AddChild(background);
        }

        public void AddBenefitIcons(BenefitIconsUiControl benefitIcons) {
            _benefitsIconsHolder.AddChild(benefitIcons);
        }

        public void BgHolderStates_RegularBg() {
            _bgHolderStates.StateMachine.SendEvent(States.RegularBg);
        }

        public void BgHolderStates_HolderBg() {
            _bgHolderStates.StateMachine.SendEvent(States.HolderBg);
        }

        public void CloseBtn_Up() {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        public void BuyBtn_Up() {
            _buyBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Most nodes are found directly under PetPopup. bgHolder sits inside the background state
        /// node and valueTxt inside the buy button, so those parents must be found first.
        /// </summary>
        protected override void InitializeComponents() {
            _petPopup = _sceneObject.FindById<BoundsLayoutElementNode>("PetPopup");
            _bgHolderStates = _petPopup.FindById<ControlNode>("bgHolderStates");
            _closeBtn = _petPopup.FindById<ButtonNode>("CloseBtn");
            _buyBtn = _petPopup.FindById<ButtonNode>("BuyBtn");
            _benefitsIconsHolder = _petPopup.FindById<ControlNode>("benefitsIconsHolder");
            _oddsDisclosureHolder = _petPopup.FindById<ControlNode>("OddsDisclosureHolder");
            _bgHolder = _bgHolderStates.FindById<ContainerNode>("bgHolder");
            _valueTxt = _buyBtn.FindById<BitmapTextNode>("valueTxt");
            base.InitializeComponents();
        }
    }
}
