/*
 * Shows a payment-page popup built from a scene resource. InitializeComponents looks up child
 * nodes by id under the PetPopup element, and OnInitialize then forwards buy-button clicks to
 * BuyBtnClicked. Callers add the background image and benefit icons as children, set the displayed
 * cost, and switch the background holder and buttons between named states through their state
 * machines.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;

using Slots.Common.Models;
using Slots.Common.Scene.Resources;

using System;

using ZALVETIA.Common.UI.Model.Payment;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UserInterface.BenefitIcons;

using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.LevelRush.LevelRushXpBar
{
    [SceneResource("LevelRush/TreasuredPearlPaymentPage/scene.object")]
    public class LevelRushPaymentPagePopup : PopupV3Layout<PurchasePopupResult>
    {
        /// <summary>
        /// Event names passed to SendEvent on the nodes' state machines.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Holder = "holder";
            public const string Up = "up";
        }

        protected BoundsLayoutElementNode _petPopup;
        protected ControlNode _bgHolderStates;
        protected ButtonNode _closeBtn;
        protected ButtonNode _buyBtn;
        protected ControlNode _benefitsIconsHolder;
        protected ContainerNode _bgHolder;
        protected BitmapTextNode _valueTxt;

        public event Action BuyBtnClicked;

        /// <summary>
        /// Write-only: the value is shown on the buy button with comma grouping and its fractional
        /// part kept. It needs _valueTxt, so it only works after InitializeComponents.
        /// </summary>
        public double Cost {
            set {
                _valueTxt.TextRenderer.Text = value.ToCommaSeparatedStringWithFractional();
            }
        }

        public LevelRushPaymentPagePopup(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Re-raised as the popup's own event so subscribers never touch the button. With no
            // subscribers, a click does nothing.
            _buyBtn.Clicked += () => {
                BuyBtnClicked?.Invoke();
            };
        }

        public void SetBg(WebImageNode background)
        {
            _bgHolder.AddChild(background);
        }

        public void AddBenefitIcons(BenefitIconsUiControl benefitIcons)
        {
            _benefitsIconsHolder.AddChild(benefitIcons);
        }

        public void BgHolderStates_Default() => _bgHolderStates.StateMachine.SendEvent(States.Default);

        public void BgHolderStates_Holder() => _bgHolderStates.StateMachine.SendEvent(States.Holder);

        public void CloseBtn_Up() => _closeBtn.StateMachine.SendEvent(States.Up);

        public void BuyBtn_Up() => _buyBtn.StateMachine.SendEvent(States.Up);
        
        protected override void InitializeComponents()
        {
            _petPopup = _sceneObject.FindById<BoundsLayoutElementNode>("PetPopup");

            _bgHolderStates = _petPopup.FindById<ControlNode>("bgHolderStates");
            _closeBtn = _petPopup.FindById<ButtonNode>("CloseBtn");
            _buyBtn = _petPopup.FindById<ButtonNode>("BuyBtn");
            _benefitsIconsHolder = _petPopup.FindById<ControlNode>("benefitsIconsHolder");
            // This lookup searches inside _bgHolderStates, so it must come after that field is
            // assigned.
            _bgHolder = _bgHolderStates.FindById<ContainerNode>("bgHolder");
            // The price text is searched for inside the buy button, so _buyBtn must already be
            // set.
            _valueTxt = _buyBtn.FindById<BitmapTextNode>("valueTxt");

            // The base call comes last, after every field above is assigned.
            base.InitializeComponents();
        }
    }
}
