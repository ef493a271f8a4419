/*
 * Binds the payment popup's scene nodes to fields and re-raises the buy button's click as
 * BuyBtnClicked. It fills the popup's text nodes through SetBet, SetCost and SetFeaturesAmount,
 * and attaches benefit icons through AddBenefitIcons. InitializeComponents resolves the nodes by
 * id, and OnInitialize subscribes to _buyBtn, so that field must already be resolved when
 * OnInitialize runs. The remaining public methods send named events to the close and buy buttons'
 * state machines.
 */
#pragma warning disable 0109
namespace ZALVETIA.Common.UI.UserInterface.MachineFeatures
{
    using System;
    using System.Globalization;
    using ZALVETIA.Common.UserInterface.BenefitIcons;
    using ZALVETIA.Common.UI.UserInterface.Popups;
    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Monosyne.SceneAdapters.V3.Fsm;
    using Monosyne.SceneAdapters.V3.Input;
    using Monosyne.SceneAdapters.V3.Widgets;
    using Monosyne.Scripts;
    using Slots.Common.MachinePurchase;
    using Slots.Common.Scene.Resources;


    [SceneResourceAttribute(@"MachineFeatures/PaymentPage/scene.object")]
    public partial class MachineFeaturesPaymentPopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Event names passed unchanged to the buttons' StateMachine.SendEvent; the same string
        /// "up" serves both buttons.
        /// </summary>
        public static class States
        {
            public const string NoSoundHover = @"noSoundHover";

            public const string YesSoundHover = @"yesSoundHover";

            public const string Up = @"up";
        }

        protected BoundsLayoutElementNode _xBlastPopup;

        protected ControlNode _bgHolderStates;

        protected ButtonNode _closeBtn;

        protected ButtonNode _buyBtn;

        protected BitmapTextNode _betRewardTxt;

        protected BitmapTextNode _amountTxt;

        protected ControlNode _benefitsIconsHolder;

        protected ContainerNode _bgHolder;

        protected BitmapTextNode _valueTxt;

        /// <summary> Invoked when buy button has been clicked. </summary>
        public event Action BuyBtnClicked;

        public MachineFeaturesPaymentPopup(ContainerNode node) : 
                base(node)
        {
        }

        /// <summary>
        /// Gets the ImageContainer.
        /// </summary>
        public ContainerNode ImageContainer
        {
            get
            {
                return this._bgHolder;
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The lambda reads BuyBtnClicked at click time, so handlers added after initialization
            // are still called; with no handlers, ?.Invoke does nothing.
            this._buyBtn.Clicked += () => this.BuyBtnClicked?.Invoke(); ;
        }

        /// <summary>
        /// Each call adds another child to the holder, so calling it twice with different controls
        /// shows both.
        /// </summary>
        public void AddBenefitIcons(BenefitIconsUiControl benefitIcons)
        {
            this._benefitsIconsHolder.AddChild(benefitIcons);
        }

        public void SetBet(long bet)
        {
            // A positive bet is written as comma-separated text; zero or a negative bet
            // deactivates the text node instead of showing a value.
            if (bet > 0)
            {
                this._betRewardTxt.TextRenderer.Text = bet.ToCommaSeparatedString();
            }
            else
            {
                this._betRewardTxt.Active = false;
            }   

        }

        public void SetCost(double cost)
        {
            // Invariant culture keeps '.' as the decimal separator whatever the device locale,
            // e.g. 4.99 is shown as "4.99".
            this._valueTxt.TextRenderer.Text = cost.ToString(CultureInfo.InvariantCulture);
        }

        public void SetFeaturesAmount(int amount)
        {
            // Sets the numeric value of the renderer rather than a formatted string.
            this._amountTxt.TextRenderer.Number = amount;
        }

        public void CloseBtn_NoSoundHover()
        {
            this._closeBtn.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void CloseBtn_YesSoundHover()
        {
            this._closeBtn.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void CloseBtn_Up()
        {
            this._closeBtn.StateMachine.SendEvent(States.Up);
        }

        public void BuyBtn_Up()
        {
            this._buyBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            // Lookups run in dependency order: most nodes are searched under xBlastPopup, bgHolder
            // under bgHolderStates and valueTxt inside the buy button, so each parent must be
            // found before its children.
            this._xBlastPopup = this._sceneObject.FindById<BoundsLayoutElementNode>(@"xBlastPopup");
            this._bgHolderStates = this._xBlastPopup.FindById<ControlNode>(@"bgHolderStates");
            this._closeBtn = this._xBlastPopup.FindById<ButtonNode>(@"CloseBtn");
            this._buyBtn = this._xBlastPopup.FindById<ButtonNode>(@"BuyBtn");
            this._betRewardTxt = this._xBlastPopup.FindById<BitmapTextNode>(@"betRewardTxt");
            this._amountTxt = this._xBlastPopup.FindById<BitmapTextNode>(@"amountTxt");
            this._benefitsIconsHolder = this._xBlastPopup.FindById<ControlNode>(@"benefitsIconsHolder");
            this._bgHolder = this._bgHolderStates.FindById<ContainerNode>(@"bgHolder");
            this._valueTxt = this._buyBtn.FindById<BitmapTextNode>(@"valueTxt");
            base.InitializeComponents();
        }
    }
}
#pragma warning restore 0109
