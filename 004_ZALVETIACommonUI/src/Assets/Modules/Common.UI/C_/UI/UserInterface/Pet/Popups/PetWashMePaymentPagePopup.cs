/*
 * Payment page for a pet wash offer. It finds its scene nodes, lets callers add a background and
 * benefit icons, and shows a coins amount and a price. Buy and close clicks become the
 * BuyBtnClicked and CloseClicked events. The close button only raises an event, so closing the
 * popup is left to whoever subscribes. The bgStates machine switches between the default and
 * custom background states.
 */
using System;
using ZALVETIA.Common.UI.Model.Payment;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UserInterface.BenefitIcons;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Popups {
    [SceneResource("PetCommon/PPPetWash/scene.object")]
    public class PetWashMePaymentPagePopup : PopupV3Layout<PurchasePopupResult> {

        public static class States {
            #region States type

            public const string Default = "default";
            public const string Custom = "custom";
            public const string Up = "up";

            #endregion
        }

        public event Action BuyBtnClicked;
        public event Action CloseClicked;

        protected ControlNode _bgStates;
        protected ButtonNode _buyBtn;
        protected ButtonNode _xBtn;
        protected BitmapTextNode _priceText;
        protected ControlNode _benefitsHolder;
        protected ContainerNode _bgPlaceholder;
        protected BitmapTextNode _buyTxt;

        public PetWashMePaymentPagePopup(ContainerNode node) : base(node) { }

        protected override void OnInitialize() {
            base.OnInitialize();
            _buyBtn.Clicked += () => { BuyBtnClicked?.Invoke(); };
            // The x button only reports the click and does not call Close itself; with no
            // CloseClicked subscriber it does nothing.
            _xBtn.Clicked += () => { CloseClicked?.Invoke(); };
        }

        /// <summary>
        /// The coins amount goes to the priceText node through ChangeText, while SetPrice writes
        /// the buy button's own label.
        /// </summary>
        public void SetCoinsAmount(double coins) {
            _priceText.ChangeText(coins.ToCommaSeparatedStringWithFractional());
        }

        /// <summary>
        /// Writes straight to the text renderer of buyTxt, which sits inside the buy button.
        /// </summary>
        public void SetPrice(double price) {
            _buyTxt.TextRenderer.Text = price.ToCommaSeparatedStringWithFractional();
        }

        public void SetBg(WebImageNode background) {
            // Backgrounds are added, not replaced: a second call leaves both images under
            // bgPlaceholder.
            _bgPlaceholder.AddChild(background);
        }

        public void AddBenefitIcons(BenefitIconsUiControl benefitIcons) {
            _benefitsHolder.AddChild(benefitIcons);
        }

        public void BgStates_Default() {
            _bgStates.StateMachine.SendEvent(States.Default);
        }

        public void BgStates_Custom() {
            _bgStates.StateMachine.SendEvent(States.Custom);
        }

        public void BuyBtn_Up() {
            _buyBtn.StateMachine.SendEvent(States.Up);
        }

        public void XBtn_Up() {
            _xBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// bgPlaceholder and buyTxt are searched inside bgStates and buyBtn, so those two must be
        /// found first. Base initialization runs once all fields are set.
        /// </summary>
        protected override void InitializeComponents() {
            _bgStates = _sceneObject.FindById<ControlNode>("bgStates");
            _buyBtn = _sceneObject.FindById<ButtonNode>("buyBtn");
            _xBtn = _sceneObject.FindById<ButtonNode>("xBtn");
            _priceText = _sceneObject.FindById<BitmapTextNode>("priceText");
            _benefitsHolder = _sceneObject.FindById<ControlNode>("benefitsHolder");
            _bgPlaceholder = _bgStates.FindById<ContainerNode>("bgPlaceholder");
            _buyTxt = _buyBtn.FindById<BitmapTextNode>("buyTxt");
            base.InitializeComponents();
        }
    }
}
