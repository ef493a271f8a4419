/*
 * Drives a portrait popup for a three-step rolling offer that is built from a scene resource: it
 * binds named scene nodes to fields, writes the coin amount and prices into text nodes, and moves
 * each node's state machine by sending string events. Callers first hand over per-step benefit and
 * tooltip controller lists through AddBenefitControllers, then pick a step with SetState, which
 * swaps the current controllers and the content state. AddBenefits draws the shared BenefitsStates
 * list with whichever benefits controller is current, and the current controller's tooltip click
 * draws the same list into the tooltip placeholder. Clicks on the big buy button are re-raised as
 * BuyBtnClicked, and Dispose unhooks handlers and disposes the current controllers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using ZALVETIA.Common.Model.BenefitIcons;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.StagesBase;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using Monosyne.Components;
using Layout = Monosyne.Scene.V3.Layout;

namespace ZALVETIA.Common.UI.UserInterface.RollingOfferPP
{
    /// <summary>
    /// The scene named here has to contain every node id looked up in InitializeComponents, because
    /// the resulting fields are used later with no null checks.
    /// </summary>
    [SceneResource("RollingOffer/Vertical/screen.object")]
    public class RollingOfferPaymentPage : PopupV3Layout<bool>, IRollingOfferPopup, IOddsHolderUiControl
    {
        /// <summary>
        /// These strings go unchanged to StateMachine.SendEvent, so each one has to match an event
        /// name that the scene's state machines react to.
        /// </summary>
        public static class States
        {
            public const string RegularBg = "regularBg";
            public const string HolderBg = "holderBg";
            public const string One = "one";
            public const string Two = "two";
            public const string Three = "three";
            public const string Up = "up";
            public const string PayState = "payState";
            public const string FreeState = "freeState";
            public const string PayText = "payText";
            public const string FreeText = "freeText";
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string UsualBuyCoins = "usualBuyCoins";
            public const string BoostedBuyCoins = "boostedBuyCoins";
            public const string NotBoostedBuyCoins = "notBoostedBuyCoins";
            public const string Empty = "empty";
            public const string Appear = "appear";
            public const string Hide = "hide";
            public const string N1stRow = "1stRow";
            public const string N2ndRow = "2ndRow";
            public const string N3rdRow = "3rdRow";
        }

        /// <summary>
        /// Top-level nodes, found directly on the scene object in InitializeComponents.
        /// </summary>
        protected ControlNode _background;
        protected ControlNode _content_rolling;
        protected ControlNode _infoStates;
        protected ButtonNode _closeBtn;
        protected ControlNode _popup_bounds;
        protected ControlNode _timercontent;
        protected ControlNode _oddsDisclosureHolder;

        /// <summary>
        /// Nodes found inside content_rolling; _fakeBtn1 and _fakeBtn2 are the two preview buttons
        /// for the later offer steps.
        /// </summary>
        protected ButtonNode _fakeBtn1;
        protected ButtonNode _fakeBtn2;
        protected ContainerNode _coinsText;
        protected ContainerNode _buyBtnStates;
        protected ContainerNode _boostModeHolder;
        protected ContainerNode _benefits_placeholder;
        protected ControlNode _rewardDetailsTooltipTouchAr;
        protected ContainerNode _tooltip_placeholder;
        protected Layout.LinearLayoutGroupNode _rewardIconHolder;
        protected ContainerNode _rewardTooltipHolder;

        /// <summary>
        /// Deeper nodes, each found through one of the parent fields above, so those parents have
        /// to be bound first.
        /// </summary>
        protected SpriteNode _placeholder_close_up;
        protected SpriteNode _placeholder_close_down;
        protected ControlNode _fakePriceTextStates1;
        protected ControlNode _fakePriceTextStates2;
        protected BitmapTextNode _coinsNumber;
        protected ButtonNode _buyCoinsButtonBigPicturePay;
        protected ControlNode _priceTextStates;
        protected ButtonNode _rewardDetailsTooltipBtn;
        protected BitmapTextNode _priceTextStatesPay1;
        protected BitmapTextNode _priceTextStatesPay2;
        protected ControlNode _buttonStatesContainerPObuy;
        protected BitmapTextNode _priceTextPay;

        public override OrientationInPortrait OrientationInPortrait => OrientationInPortrait.PortraitPresented;

        /// <summary>
        /// Raised with no arguments from OnBuyCoinsButtonClicked; with no subscribers nothing
        /// happens, because of the null-conditional invoke.
        /// </summary>
        public event Action BuyBtnClicked;
        /// <summary>
        /// Shared by UpdateBenefits and ShowBenefitsTooltip, so the panel and the tooltip always
        /// show the same list; AddBenefits replaces it.
        /// </summary>
        public List<IBenefitIconState> BenefitsStates { get; set; }
        public ContainerNode PopupContent => Content;
        public ContainerNode TimerHolder => _timercontent;

        public ContainerNode RewardsTooltipHolderV3 => _rewardTooltipHolder;

        public Layout.LinearLayoutGroupNode RewardsHolderV3 => _rewardIconHolder;

        public ButtonNode ShowTooltipBtnV3 => _rewardDetailsTooltipBtn;

        public ContainerNode OddsDisclosureHolder => _oddsDisclosureHolder;

        /// <summary>
        /// Lists indexed by step number in SetState; the single fields hold the pair chosen for the
        /// current step.
        /// </summary>
        private IList<IBenefitsController> _benefitsControllersList;
        private IBenefitsController _benefitsController;
        private IList<IBenefitsTooltipController> _tooltipControllersList;
        private IBenefitsTooltipController _tooltipController;

        /// <summary>
        /// _states maps step 0, 1 and 2 to content states One, Two and Three; _tooltips maps step 0
        /// to the 2nd row and step 1 to the 3rd row.
        /// </summary>
        private readonly List<Action> _states = new List<Action>();
        private readonly List<Action> _tooltips = new List<Action>();

        public RollingOfferPaymentPage(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Fills the step tables in a fixed order, so list position equals step number; reordering
        /// the Add calls changes which visual each step shows.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _buyCoinsButtonBigPicturePay.Clicked += OnBuyCoinsButtonClicked;

            _states.Add(ContentRolling_One);
            _states.Add(ContentRolling_Two);
            _states.Add(ContentRolling_Three);

            // Only two tooltip actions exist, one fewer than the steps, so SetState skips the
            // tooltip for the last step.
            _tooltips.Add(InfoStates_2ndRow);
            _tooltips.Add(InfoStates_3rdRow);

            Subscribe();
        }

        private void OnBuyCoinsButtonClicked()
        {
            BuyBtnClicked?.Invoke();
        }

        public void SetCoinsValue(double amountOfCoins)
        {
            // Formats the amount with the ToCommaSeparatedString extension before it is shown.
            _coinsNumber.TextRenderer.Text = amountOfCoins.ToCommaSeparatedString();
        }

        public void SetCost(double cost)
        {
            // The price state is switched before the text: 0 sends freeState and leaves the text
            // alone, and 4.99 sends payState and writes "4.99", using invariant culture so the
            // decimal point does not depend on the device locale.
            SetBuyButtonState(cost);
            if (cost > 0)
            {
                _priceTextPay.TextRenderer.Text = cost.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The mapping is crossed: secondPrice drives fakePriceTextStates2 under fakeBtn2, and
        /// thirdPrice drives fakePriceTextStates1 under fakeBtn1. Only an exact 0 counts as free,
        /// in which case the price text is not rewritten.
        /// </summary>
        public void SetFakeCost(double secondPrice, double thirdPrice)
        {
            if (secondPrice.Equals(0))
            {
                FakePriceTextStates2_FreeText();
            }
            else
            {
                FakePriceTextStates2_PayText();
                _priceTextStatesPay2.TextRenderer.Text = secondPrice.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }

            if (thirdPrice.Equals(0))
            {
                FakePriceTextStates1_FreeState();
            }
            else
            {
                FakePriceTextStates1_PayState();
                _priceTextStatesPay1.TextRenderer.Text = thirdPrice.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// For any step above 0, the previous controller's tooltip handler is removed and both
        /// placeholders are emptied with destroy before the range check. So an out-of-range step
        /// such as 3 still clears the panel and then returns, while step 0 clears nothing. A
        /// negative step fails at the list index.
        /// </summary>
        public void SetState(int state)
        {
            if (state > 0 && _benefitsController != null)
            {
                _benefitsController.ShowTooltipClicked -= ShowBenefitsTooltip;
                _benefits_placeholder.RemoveAllChildren(ComponentRemoveMode.RemoveAndDestroy);
                _tooltip_placeholder.RemoveAllChildren(ComponentRemoveMode.RemoveAndDestroy);
            }

            if (_states.Count <= state) return;

            // AddBenefitControllers must already have run, and both lists need at least state + 1
            // entries. SetState does not redraw the benefits itself; a later AddBenefits draws
            // them with the newly chosen controller.
            _states[state]();
            _tooltipController = _tooltipControllersList[state];
            _benefitsController = _benefitsControllersList[state];
            _benefitsController.ShowTooltipClicked += ShowBenefitsTooltip;

            // Step 1, for example, sends "two" and then shows the 3rd row; step 2 sends "three"
            // and shows no row.
            if (state < _states.Count - 1)
            {
                _tooltips[state]();
            }
        }

        /// <summary>
        /// Same visual switch as SetState, but it leaves the controllers, the tooltip handler and
        /// both placeholders untouched.
        /// </summary>
        public void SetStateV3(int state)
        {
            if (_states.Count <= state) return;

            _states[state]();

            if (state < _states.Count - 1)
            {
                _tooltips[state]();
            }
        }

        /// <summary>
        /// Stores the caller's list references as given; SetState reads them by index later, so the
        /// list order must follow the step order.
        /// </summary>
        public void AddBenefitControllers(IList<IBenefitsController> benefitsControllers, IList<IBenefitsTooltipController> tooltipControllers)
        {
            _benefitsControllersList = benefitsControllers;
            _tooltipControllersList = tooltipControllers;
        }

        /// <summary>
        /// Does nothing visible until SetState has chosen a benefits controller, because
        /// UpdateBenefits calls it null-conditionally.
        /// </summary>
        public void AddBenefits(List<IBenefitIconState> benefits)
        {
            BenefitsStates = benefits;
            UpdateBenefits();
        }

        /// <summary>
        /// Disables the close button; it stays disabled until UnblockCloseBtn is called.
        /// </summary>
        public void BlockCloseBtn()
        {
            _closeBtn.Disabled = true;
        }

        public void UnblockCloseBtn()
        {
            _closeBtn.Disabled = false;
        }

        /// <summary>
        /// Adds the timer as a child of the timercontent node, the same node exposed as
        /// TimerHolder.
        /// </summary>
        public void AddTimer(RollingOfferTimerUiControl timer)
        {
            _timercontent.AddChild(timer);
        }

        private void UpdateBenefits()
        {
            // Draws into _benefits_placeholder, which SetState empties whenever it moves to a step
            // above 0.
            _benefitsController?.ShowBenefits(BenefitsStates, _benefits_placeholder, true, int.MaxValue);
        }

        private void ShowBenefitsTooltip()
        {
            // Hooked to the current controller's ShowTooltipClicked in SetState, and drawn into
            // _tooltip_placeholder, which SetState also clears.
            _tooltipController?.ShowTooltip(BenefitsStates, _tooltip_placeholder);
        }

        public ContainerNode GetBgPlaceholder()
        {
            return _background;
        }

        /// <summary>
        /// Sends holderBg; only Background_RegularBg sends the other background event.
        /// </summary>
        public void UpdateBackground()
        {
            Background_HolderBg();
        }

        private void SetBuyButtonState(double cost)
        {
            // An exact comparison with 0.0, so a tiny non-zero cost still gets the pay state.
            if (cost.Equals(0))
            {
                PriceTextStates_FreeState();
            }
            else
            {
                PriceTextStates_PayState();
            }
        }

        /// <summary>
        /// Called once from OnInitialize; Unsubscribe, called from Dispose, removes the same two
        /// handlers.
        /// </summary>
        private void Subscribe()
        {
            _fakeBtn1.Clicked += OnFakeBtnOneClicked;
            _fakeBtn2.Clicked += OnFakeBtnTwoClicked;
        }

        private void Unsubscribe()
        {
            _fakeBtn1.Clicked -= OnFakeBtnOneClicked;
            _fakeBtn2.Clicked -= OnFakeBtnTwoClicked;
        }

        /// <summary>
        /// Each handler sends Hide before its row event. fakeBtn1 shows the 3rd row and fakeBtn2
        /// shows the 2nd, matching the crossed price mapping in SetFakeCost.
        /// </summary>
        private void OnFakeBtnOneClicked()
        {
            InfoStates_Hide();
            InfoStates_3rdRow();
        }

        private void OnFakeBtnTwoClicked()
        {
            InfoStates_Hide();
            InfoStates_2ndRow();

        }

        /// <summary>
        /// Only the controllers currently chosen by SetState are unhooked and disposed here. The
        /// base Dispose runs last, after the handlers and controllers are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Unsubscribe();
                if(_benefitsController != null)
                {
                    _benefitsController.ShowTooltipClicked -= ShowBenefitsTooltip;
                    _benefitsController?.Dispose();
                }

                _tooltipController?.Dispose();
            }
            base.Dispose(disposing);
        }

        //-----Generated V3 API-----//
        #region V3 methods

        public void Background_RegularBg()
        { _background.StateMachine.SendEvent(States.RegularBg); }

        /// <summary>
        /// Used by UpdateBackground.
        /// </summary>
        public void Background_HolderBg()
        { _background.StateMachine.SendEvent(States.HolderBg); }

        /// <summary>
        /// The three ContentRolling methods are the entries of _states that SetState and SetStateV3
        /// call by index.
        /// </summary>
        public void ContentRolling_One()
        { _content_rolling.StateMachine.SendEvent(States.One); }

        public void ContentRolling_Two()
        { _content_rolling.StateMachine.SendEvent(States.Two); }

        public void ContentRolling_Three()
        { _content_rolling.StateMachine.SendEvent(States.Three); }

        public void FakeBtn1_Up()
        { _fakeBtn1.StateMachine.SendEvent(States.Up); }

        /// <summary>
        /// Called by SetFakeCost for the third price.
        /// </summary>
        public void FakePriceTextStates1_PayState()
        { _fakePriceTextStates1.StateMachine.SendEvent(States.PayState); }

        public void FakePriceTextStates1_FreeState()
        { _fakePriceTextStates1.StateMachine.SendEvent(States.FreeState); }

        public void FakeBtn2_Up()
        { _fakeBtn2.StateMachine.SendEvent(States.Up); }

        /// <summary>
        /// Called by SetFakeCost for the second price.
        /// </summary>
        public void FakePriceTextStates2_PayText()
        { _fakePriceTextStates2.StateMachine.SendEvent(States.PayText); }

        public void FakePriceTextStates2_FreeText()
        { _fakePriceTextStates2.StateMachine.SendEvent(States.FreeText); }

        public void BuyCoinsButtonBigPicturePay_NoSoundHover()
        { _buyCoinsButtonBigPicturePay.StateMachine.SendEvent(States.NoSoundHover); }

        public void BuyCoinsButtonBigPicturePay_YesSoundHover()
        { _buyCoinsButtonBigPicturePay.StateMachine.SendEvent(States.YesSoundHover); }

        public void BuyCoinsButtonBigPicturePay_Up()
        { _buyCoinsButtonBigPicturePay.StateMachine.SendEvent(States.Up); }

        public void ButtonStatesContainerPObuy_UsualBuyCoins()
        { _buttonStatesContainerPObuy.StateMachine.SendEvent(States.UsualBuyCoins); }

        public void ButtonStatesContainerPObuy_BoostedBuyCoins()
        { _buttonStatesContainerPObuy.StateMachine.SendEvent(States.BoostedBuyCoins); }

        public void ButtonStatesContainerPObuy_NotBoostedBuyCoins()
        { _buttonStatesContainerPObuy.StateMachine.SendEvent(States.NotBoostedBuyCoins); }

        /// <summary>
        /// Called by SetBuyButtonState through SetCost.
        /// </summary>
        public void PriceTextStates_PayState()
        { _priceTextStates.StateMachine.SendEvent(States.PayState); }

        public void PriceTextStates_FreeState()
        { _priceTextStates.StateMachine.SendEvent(States.FreeState); }

        public void RewardDetailsTooltipTouchAr_Empty()
        { _rewardDetailsTooltipTouchAr.StateMachine.SendEvent(States.Empty); }

        public void RewardDetailsTooltipTouchAr_Appear()
        { _rewardDetailsTooltipTouchAr.StateMachine.SendEvent(States.Appear); }

        public void RewardDetailsTooltipBtn_Up()
        { _rewardDetailsTooltipBtn.StateMachine.SendEvent(States.Up); }

        /// <summary>
        /// Sent by both preview-button handlers before a row event.
        /// </summary>
        public void InfoStates_Hide()
        { _infoStates.StateMachine.SendEvent(States.Hide); }

        public void InfoStates_1stRow()
        { _infoStates.StateMachine.SendEvent(States.N1stRow); }

        /// <summary>
        /// Also stored in _tooltips, so SetState shows this row for step 0.
        /// </summary>
        public void InfoStates_2ndRow()
        { _infoStates.StateMachine.SendEvent(States.N2ndRow); }

        public void InfoStates_3rdRow()
        { _infoStates.StateMachine.SendEvent(States.N3rdRow); }

        public void CloseBtn_Up()
        { _closeBtn.StateMachine.SendEvent(States.Up); }

        /// <summary>
        /// Lookup order matters: each child is searched inside a parent field set earlier, for
        /// example priceTextStatesPay1 inside fakePriceTextStates1 inside fakeBtn1 inside
        /// content_rolling.
        /// </summary>
        protected override void InitializeComponents()
        {
            _background = _sceneObject.FindById<ControlNode>("Background");
            _content_rolling = _sceneObject.FindById<ControlNode>("content_rolling");
            _infoStates = _sceneObject.FindById<ControlNode>("infoStates");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _popup_bounds = _sceneObject.FindById<ControlNode>("popup_bounds");
            _timercontent = _sceneObject.FindById<ControlNode>("timercontent");
            _oddsDisclosureHolder = _sceneObject.FindById<ControlNode>("OddsDisclosureHolder");
            // These ids are searched inside content_rolling, not the whole scene, so nodes that
            // share an id elsewhere are not picked up.
            _fakeBtn1 = _content_rolling.FindById<ButtonNode>("fakeBtn1");
            _fakeBtn2 = _content_rolling.FindById<ButtonNode>("fakeBtn2");
            _coinsText = _content_rolling.FindById<ContainerNode>("CoinsText");
            _buyBtnStates = _content_rolling.FindById<ContainerNode>("buyBtnStates");
            _boostModeHolder = _content_rolling.FindById<ContainerNode>("boostModeHolder");
            _benefits_placeholder = _content_rolling.FindById<ContainerNode>("benefits_placeholder");
            _rewardDetailsTooltipTouchAr = _content_rolling.FindById<ControlNode>("rewardDetailsTooltipTouchAr");
            _tooltip_placeholder = _content_rolling.FindById<ContainerNode>("tooltip_placeholder");
            _rewardIconHolder = _content_rolling.FindById<Layout.LinearLayoutGroupNode>("rewardIconHolder");
            _rewardTooltipHolder = _content_rolling.FindById<ContainerNode>("rewardTooltipHolder");
            // Second-level lookups, which depend on _closeBtn, _fakeBtn1, _fakeBtn2, _coinsText,
            // _buyBtnStates and _rewardDetailsTooltipTouchAr being bound above.
            _placeholder_close_up = _closeBtn.FindById<SpriteNode>("placeholder_close_up");
            _placeholder_close_down = _closeBtn.FindById<SpriteNode>("placeholder_close_down");
            _fakePriceTextStates1 = _fakeBtn1.FindById<ControlNode>("fakePriceTextStates1");
            _fakePriceTextStates2 = _fakeBtn2.FindById<ControlNode>("fakePriceTextStates2");
            _coinsNumber = _coinsText.FindById<BitmapTextNode>("CoinsNumber");
            _buyCoinsButtonBigPicturePay = _buyBtnStates.FindById<ButtonNode>("BuyCoinsButtonBigPicturePay");
            _priceTextStates = _buyBtnStates.FindById<ControlNode>("priceTextStates");
            _rewardDetailsTooltipBtn = _rewardDetailsTooltipTouchAr.FindById<ButtonNode>("rewardDetailsTooltipBtn");
            // Third-level lookups; the buy button's state container and PriceTextPay are found
            // through nodes bound just above.
            _priceTextStatesPay1 = _fakePriceTextStates1.FindById<BitmapTextNode>("priceTextStatesPay1");
            _priceTextStatesPay2 = _fakePriceTextStates2.FindById<BitmapTextNode>("priceTextStatesPay2");
            _buttonStatesContainerPObuy = _buyCoinsButtonBigPicturePay.FindById<ControlNode>("buttonStatesContainerPObuy");
            _priceTextPay = _priceTextStates.FindById<BitmapTextNode>("PriceTextPay");
            
            // The base call comes after every field is bound.
            base.InitializeComponents();
        }

        #endregion
    }
}
