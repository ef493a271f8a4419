/*
 * Payment popup for a base-game offer. Callers fill in the bet reward, price, feature count and
 * benefit icons, and can place an image into ImageContainer. Pressing the buy button raises
 * BuyBtnClicked, whose handler is attached in OnInitialize after InitializeComponents has resolved
 * the nodes. The remaining methods only send hover and up events to the close and buy buttons.
 */
namespace ZALVETIA.Common.UI.UserInterface.BaseGameSku
{
    using System;
    using System.Globalization;
    using ZALVETIA.Common.UI.UserInterface.Popups;
    using ZALVETIA.Common.UserInterface.BenefitIcons;
    using Monosyne;
    using Monosyne.Components;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Utils;

    [SceneResource("BaseGameSku/PaymentPage/scene.object")]
    public class BaseGameSkuPaymentPopup : PopupV3Layout<Unit>
    {
        protected BoundsLayoutElementNode _xBlastPopup;
        protected ControlNode _bgHolderStates;
        protected ButtonNode _closeBtn;
        protected ButtonNode _buyBtn;
        protected BitmapTextNode _betRewardTxt;
        protected BitmapTextNode _amountTxt;
        protected ControlNode _benefitsIconsHolder;
        protected ContainerNode _bgHolder;
        protected BitmapTextNode _valueTxt;

        /// <summary>
        /// A real event, so subscribers add with += and cannot overwrite one another.
        /// </summary>
        public event Action BuyBtnClicked;

        /// <summary>
        /// Exposes the inner bgHolder node found under bgHolderStates, so callers add an image
        /// straight into it.
        /// </summary>
        public ContainerNode ImageContainer  => _bgHolder;

        public static class States
        {
            public const string NoSoundHover = "noSoundHover";

            public const string YesSoundHover = "yesSoundHover";

            public const string Up = "up";
        }

        public BaseGameSkuPaymentPopup(ContainerNode node)
            : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The lambda re-raises through the null-conditional call, so a click with no
            // subscriber is ignored; it is never detached here.
            _buyBtn.Clicked += () =>
            {
                BuyBtnClicked?.Invoke();
            };
        }

        public void AddBenefitIcons(BenefitIconsUiControl benefitIcons)
        {
            _benefitsIconsHolder.AddChild(benefitIcons);
        }

        public void SetBet(long bet)
        {
            // Zero or negative bets hide the text instead of showing a value: 0 hides it, while
            // 5000 shows it formatted by ToCommaSeparatedString.
            if (bet <= 0)
            {
                _betRewardTxt.Active = false;
                return;
            }

            // Active is set back to true so a text hidden by an earlier zero bet reappears.
            _betRewardTxt.Active = true;
            _betRewardTxt.TextRenderer.Text = bet.ToCommaSeparatedString();
        }

        public void SetCost(double cost)
        {
            // InvariantCulture keeps a dot as the decimal separator whatever the device locale, so
            // 4.99 shows as "4.99"; no fixed decimals are forced, so 5.0 shows as "5".
            _valueTxt.TextRenderer.Text = cost.ToString(CultureInfo.InvariantCulture);
        }

        public void SetFeaturesAmount(int amount)
        {
            // Uses the Number property rather than Text, so formatting is left to the text node.
            _amountTxt.TextRenderer.Number = amount;
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        public void BuyBtn_Up()
        {
            _buyBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            // Most nodes are searched under xBlastPopup, but bgHolder is found under
            // bgHolderStates and valueTxt under the buy button, so those parents must be looked up
            // first.
            _xBlastPopup = _sceneObject.FindById<BoundsLayoutElementNode>("xBlastPopup");
            _bgHolderStates = _xBlastPopup.FindById<ControlNode>("bgHolderStates");
            _closeBtn = _xBlastPopup.FindById<ButtonNode>("CloseBtn");
            _buyBtn = _xBlastPopup.FindById<ButtonNode>("BuyBtn");
            _betRewardTxt = _xBlastPopup.FindById<BitmapTextNode>("betRewardTxt");
            _amountTxt = _xBlastPopup.FindById<BitmapTextNode>("amountTxt");
            _benefitsIconsHolder = _xBlastPopup.FindById<ControlNode>("benefitsIconsHolder");
            _bgHolder = _bgHolderStates.FindById<ContainerNode>("bgHolder");
            _valueTxt = _buyBtn.FindById<BitmapTextNode>("valueTxt");

            base.InitializeComponents();
        }
    }
}
