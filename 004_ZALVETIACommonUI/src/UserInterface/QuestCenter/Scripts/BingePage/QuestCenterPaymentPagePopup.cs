/*
 * Drives a payment popup scene: InitializeComponents resolves the named nodes from the scene
 * object, the Set methods write the price, swap count and day count into text nodes, and the other
 * public methods send named events to the state machines of those nodes. OnInitialize hooks the
 * buy button so that a click passes PrimePassPaymentOption.Regular to the base Close.
 * AddBenefitIcons and SetBackgroundState only pick state events and parent an outside control.
 * Every field stays null until InitializeComponents has run, so callers set values only after
 * initialization.
 */
namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.BingePage
{
    using System;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene.Resources;
    using ZALVETIA.Common.UI.UserInterface.Popups;
    using ZALVETIA.Common.UI.UserInterface.QuestCenter.PrimePass;
    using TimeSpan = System.TimeSpan;
    using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
    using ZALVETIA.Common.UserInterface.BenefitIcons;

    [SceneResource("QuestCenter/PaymentPage/gamePass.object")]
    public class QuestCenterPaymentPagePopup : PopupV3Layout<PrimePassPaymentOption>, IOddsHolderUiControl
    {
        /// <summary>
        /// Satisfies IOddsHolderUiControl by exposing the node found under the id
        /// OddsDisclosureHolder; it is null before InitializeComponents.
        /// </summary>
        public ContainerNode OddsDisclosureHolder => _oddsDisclosureHolder;

        public QuestCenterPaymentPagePopup(ContainerNode node) : base(node)
        {
        }

        protected ControlNode _popup;

        protected ControlNode _bgHolderStates;

        protected BitmapTextNode _titleTxt;

        protected BitmapTextNode _missionSwappersAmountDescTxt;

        protected BitmapTextNode _missionSwappersAmountTxt;

        protected ButtonNode _closeBtn;

        protected BitmapTextNode _priceTxt;

        protected ControlNode _showBenefitsState;

        protected ContainerNode _benefitsIconsHolder;

        protected ButtonNode _buyBtn;

        protected ContainerNode _oddsDisclosureHolder;

        protected ContainerNode _bgHolder;

        protected ContainerNode _showBenefitsBtn;
        
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The lambda always passes PrimePassPaymentOption.Regular, so the buy button can yield
            // no other option from this popup.
            _buyBtn.Clicked += () => Close(PrimePassPaymentOption.Regular);
        }

        /// <summary>
        /// Sends the show event to the benefits state before parenting, and switches the icon
        /// control to its only-button layout. It uses AddChild rather than SetSingleChild, so
        /// nothing here removes a control added by an earlier call.
        /// </summary>
        public void AddBenefitIcons(BenefitIconsUiControl benefitIcons)
        {
            ShowBenefitsState_Show();
            benefitIcons.BenefitsIconsContainer_OnlyButton();
            _benefitsIconsHolder.AddChild(benefitIcons);
        }

        public void SetPriceValue(double price)
        {
            _priceTxt.TextRenderer.Text = price.ToCommaSeparatedStringWithFractional();
        }
        
        /// <summary>
        /// Both the amount text and its description receive the same number; for example, 3 sets
        /// both to 3.
        /// </summary>
        public void SetSwapsValue(int quantity)
        {
            _missionSwappersAmountTxt.TextRenderer.Number = quantity;
            _missionSwappersAmountDescTxt.TextRenderer.Number = quantity;
        }

        /// <summary>
        /// Only whole days reach the title because TimeSpan.Days drops the remainder: 10080 minutes
        /// shows 7, and 2000 minutes (about 1.39 days) shows 1.
        /// </summary>
        public void SetGamePassDaysValue(long minutes)
        {
            _titleTxt.TextRenderer.Number = TimeSpan.FromMinutes(minutes).Days;
        }

        public void SetBackgroundState(bool isImage)
        {
            // true picks the holderBg event and false the regularBg event; no other background can
            // be chosen from here.
            Action action = isImage ? (Action) BgHolderStates_HolderBg : BgHolderStates_RegularBg;
            action.Invoke();
        }

        public void Popup_Show()
        {
            _popup.StateMachine.SendEvent("show");
        }

        public void Popup_Hide()
        {
            _popup.StateMachine.SendEvent("hide");
        }

        public void BgHolderStates_RegularBg()
        {
            _bgHolderStates.StateMachine.SendEvent("regularBg");
        }

        public void BgHolderStates_HolderBg()
        {
            _bgHolderStates.StateMachine.SendEvent("holderBg");
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.StateMachine.SendEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.StateMachine.SendEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }

        public void ShowBenefitsState_Hide()
        {
            _showBenefitsState.StateMachine.SendEvent("hide");
        }

        public void ShowBenefitsState_Show()
        {
            _showBenefitsState.StateMachine.SendEvent("show");
        }

        public void BuyBtn_Up()
        {
            _buyBtn.StateMachine.SendEvent("up");
        }

        protected override void InitializeComponents()
        {
            // The lookups are nested. Every node except popup is searched under popup, and
            // bgHolder and showBenefitsBtn are searched under their state nodes, so each parent
            // field must be assigned first. All fields are set before the base call.
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _bgHolderStates = _popup.FindById<ControlNode>("bgHolderStates");
            _titleTxt = _popup.FindById<BitmapTextNode>("titleTxt");
            _missionSwappersAmountDescTxt = _popup.FindById<BitmapTextNode>("missionSwappersAmountDescTxt");
            _missionSwappersAmountTxt = _popup.FindById<BitmapTextNode>("missionSwappersAmountTxt");
            _closeBtn = _popup.FindById<ButtonNode>("CloseBtn");
            _priceTxt = _popup.FindById<BitmapTextNode>("priceTxt");
            _showBenefitsState = _popup.FindById<ControlNode>("showBenefitsState");
            _benefitsIconsHolder = _popup.FindById<ContainerNode>("benefitsIconsHolder");
            _buyBtn = _popup.FindById<ButtonNode>("buyBtn");
            _oddsDisclosureHolder = _popup.FindById<ContainerNode>("OddsDisclosureHolder");
            _bgHolder = _bgHolderStates.FindById<ContainerNode>("bgHolder");
            _showBenefitsBtn = _showBenefitsState.FindById<ContainerNode>("showBenefitsBtn");
            
            base.InitializeComponents();
        }

        /// <summary>
        /// Mirrors the event names sent by the methods above. Those methods pass string literals
        /// rather than these constants, so renaming a constant here does not change what is sent.
        /// </summary>
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string RegularBg = "regularBg";
            public const string HolderBg = "holderBg";
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
        }
    }
}
