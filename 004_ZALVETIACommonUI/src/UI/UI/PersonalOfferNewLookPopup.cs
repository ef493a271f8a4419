/*
 * Shows a personal offer popup. It fills in the coin amount, a struck-through pre-discount amount,
 * the price, a countdown and backgrounds from a PersonalOfferNewLookAssets object, then forwards
 * buy clicks together with the picked option. InitializeComponents resolves the scene nodes by id.
 * OnInitialize wires the buy button and draws the benefits. SubscribeBenefits registers benefit
 * listeners, and UnsubscribeBenefits removes them. Boost updates swap the boost indicator and move
 * the buy button's state machine. Trs and progressive chest updates rebuild the benefits list.
 * PostInitialize has to run before InitializeAsync, because InitializeAsync reads _assets without
 * a null check.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ZALVETIA.Common.Model.BoostMode.Model;
using ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Benefits;
using ZALVETIA.Common.UserInterface.BoostMode.Indicator;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Assets;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Model;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.Payments;
using Slots.Common.Managers.PersonalOffer;
using Slots.Common.Scene.Resources;

using System.Linq;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Templates
{
    /// <summary>
    /// The node ids looked up in InitializeComponents refer to nodes inside this scene object.
    /// </summary>
    [SceneResource("Popups/PersonalOffer/scenePersonalOfferNewLookLt.object")]
    public class PersonalOfferNewLookPopup : PersonalOfferPopupBase
    {
        private PersonalOfferNewLookAssets _assets;

        /// <summary>
        /// Maps a boost type to the buy-button state it triggers; any type missing from this map
        /// falls back to the usual state in BoostBenefitUpdate.
        /// </summary>
        private readonly IDictionary<BoostType, Action> _boostButtonStates;

        private ContainerNode _benefitsHolder;
        private ContainerNode _tooltipHolder;

        /// <summary>
        /// Stays null until InitializeComponents has looked up the holder.
        /// </summary>
        public override ContainerNode OddsDisclosureHolder => _oddsDisclosureHolder;

        /// <summary>
        /// Names of the state machine events; the helper methods further down send the same strings
        /// as literals.
        /// </summary>
        public static class States
        {
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
            public const string UsualBuyCoins = "usualBuyCoins";
            public const string BoostedBuyCoins = "boostedBuyCoins";
            public const string NotBoostedBuyCoins = "notBoostedBuyCoins";
            public const string UltraBoostedBuyCoins = "ultraBoostedBuyCoins";
            public const string Hide = "hide";
            public const string Show = "show";
            public const string Off = "off";
            public const string On = "on";
        }

        #region nodes

        protected ControlNode _background;
        protected ButtonNode _buyCoinsButtonNewLook;
        protected ControlNode _boostModeHolder;
        protected ButtonNode _closeBtn;
        protected ControlNode _coinsText;
        protected ControlNode _benefits_placeholder;
        protected ControlNode _telraniaRewards;
        protected BitmapTextNode _txt_price;
        protected BitmapTextNode _timer;
        protected ControlNode _switch;
        protected ControlNode _tooltip_placeholder;
        protected ControlNode _popup_bounds;
        protected ControlNode _disclaimer;
        protected ControlNode _oddsDisclosureHolder;

        protected ControlNode _bg_default;
        protected ControlNode _buttonStatesContainerNewLook;
        protected ContainerNode _placeholder_close_up;
        protected ContainerNode _placeholder_close_down;
        protected BitmapTextNode _coinsNumber;
        protected BitmapTextNode _was_coins;
        protected NinePatchNode _cross_line;
        protected BitmapTextNode _disclaimerText;
        #endregion

        public override event Action<Option<object>> AcceptOfferClicked;

        public PersonalOfferNewLookPopup(ContainerNode node) : base(node)
        {
            // Only None and Boost get an entry here.
            _boostButtonStates = new Dictionary<BoostType, Action>()
            {
                {BoostType.None, ButtonStatesContainerNewLook_UsualBuyCoins},
                {BoostType.Boost, ButtonStatesContainerNewLook_BoostedBuyCoins}
            };
        }

        /// <summary>
        /// Stores the assets that InitializeAsync later uses for backgrounds, close button art and
        /// the disclaimer text.
        /// </summary>
        public void PostInitialize(PersonalOfferNewLookAssets assets)
        {
            _assets = assets;
        }

        public override Task InitializeAsync(IPersonalOffer offer, PersonalOfferDisplayMode displayMode)
        {
            Offer = offer;
            // Coins are the bundle item whose SkuId is 0; if there is no such item, or no picked
            // option, both quantities become 0 and SetAmountOfCoins hides the coin texts and the
            // switch.
            var coins = PickedOption?.Bundle?.BundleItems?.FirstOrDefault(b => b.SkuId == 0);
            SetAmountOfCoins(coins?.Quantity ?? 0, coins?.QuantityWithoutDiscount ?? 0);
            SetCost(PickedOption?.Cost ?? 0.0);
            InitSalesCountdown(Offer.EndTime, _timer);

            // Story mode hides the close button and uses the newsfeed background in place of the
            // normal one.
            if (displayMode == PersonalOfferDisplayMode.Story)
            {
                _closeBtn.Visible = false;
                _assets.SetSingleChild(_assets.NewsfeedBackground, _background);
            }
            else
            {
                _assets.SetSingleChild(_assets.Background, _background);
            }
            _assets.SetSingleChild(_assets.CloseButtonUp, _placeholder_close_up);
            _assets.SetSingleChild(_assets.CloseButtonDown, _placeholder_close_down);

            // The disclaimer always ends up shown after initialization, whatever its earlier
            // state.
            _disclaimerText.TextRenderer.Text = _assets.DisclaimerText;
            Disclaimer_On();

            // All the work is synchronous, so an already completed task is returned.
            return Task.CompletedTask;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // UpdateBenefits does nothing until both the holder and BenefitsController exist, so
            // it is called here and again on subscribe to cover either order.
            _benefitsHolder = _benefits_placeholder;
            _tooltipHolder = _tooltip_placeholder;
            // PickedOption is read when the click happens, so a selection changed after
            // initialization is the one sent.
            _buyCoinsButtonNewLook.Clicked += () => { AcceptOfferClicked?.Invoke(PickedOption); };
            UpdateBenefits();
        }

        protected override void SubscribeBenefits()
        {
            BenefitsProvider?.AddBenefitListener<BoostOfferBenefit>(BoostBenefitUpdate);
            BenefitsProvider?.AddBenefitListener<TrsOfferBenefit>(TrsBenefitUpdate);
            BenefitsProvider?.AddBenefitListener<ProgressiveChestBenefit>(ProgressiveChestBenefitUpdate);
            UpdateBenefits();
            BenefitsController.ShowTooltipClicked += ShowBenefitsTooltip;
        }

        protected override void UnsubscribeBenefits()
        {
            BenefitsProvider?.RemoveBenefitListener<BoostOfferBenefit>(BoostBenefitUpdate);
            BenefitsProvider?.RemoveBenefitListener<TrsOfferBenefit>(TrsBenefitUpdate);
            BenefitsProvider?.RemoveBenefitListener<ProgressiveChestBenefit>(ProgressiveChestBenefitUpdate);
            // The controller guard lets unsubscribe run even when no controller was ever set.
            if (BenefitsController != null)
                BenefitsController.ShowTooltipClicked -= ShowBenefitsTooltip;
        }

        private void BoostBenefitUpdate(BoostOfferBenefit boost)
        {
            BoostIndicatorBaseUiControl boostComponent = null;
            // Boost indicators are keyed by the picked option's PageAttributeId; a null benefit, a
            // null map or a missing key leaves boostComponent null.
            boost?.BoostUiControls?.TryGetValue(PickedOption.PageAttributeId, out boostComponent);
            // With no indicator, the holder is cleared and the button returns to its usual state,
            // so a boost that ends leaves no stale indicator behind.
            if (boostComponent == null)
            {
                _boostModeHolder.RemoveAllChildren();
                ButtonStatesContainerNewLook_UsualBuyCoins();
            }
            else
            {
                _boostModeHolder.SetSingleChild(boostComponent);
                // An unmapped boost type leaves state null, and the usual state is used.
                _boostButtonStates.TryGetValue(boost.Type, out var state);
                (state ?? ButtonStatesContainerNewLook_UsualBuyCoins).Invoke();
            }
        }

        private void TrsBenefitUpdate(TrsOfferBenefit boost)
        {
            UpdateBenefits();
        }

        private void ProgressiveChestBenefitUpdate(ProgressiveChestBenefit benefit)
        {
            UpdateBenefits();
        }

        private void UpdateBenefits()
        {
            if (_benefitsHolder == null || BenefitsController == null)
            {
                return;
            }

            // The benefits list is rebuilt from BuildBenefits on every call, so each benefit
            // update redraws the whole list.
            BenefitsController.ShowBenefits(BuildBenefits(), _benefitsHolder, true, int.MaxValue);
        }

        private void ShowBenefitsTooltip()
        {
            // The tooltip content is built when the click happens, so it reflects the latest
            // benefits.
            TooltipController?.ShowTooltip(BuildBenefits(), _tooltipHolder);
        }

        /// <summary>
        /// Example: 1000 coins with 1500 before the discount shows the switch with "was" text for
        /// 1500 and sizes the cross line. If the two amounts are equal, or the pre-discount amount
        /// is 0, the switch is hidden.
        /// </summary>
        private void SetAmountOfCoins(long amountOfCoins, long amountWithoutDiscount)
        {
            _coinsNumber.TextRenderer.Text = amountOfCoins.ToCommaSeparatedString();

            // A zero amount hides both coin texts, but the switch can still be shown below when
            // the pre-discount amount is non-zero.
            if (amountOfCoins == 0)
            {
                _coinsNumber.Visible = false;
                _was_coins.Visible = false;
            }

            if (amountOfCoins != amountWithoutDiscount && amountWithoutDiscount != 0)
            {
                Switch_Show();
                _was_coins.TextRenderer.Text = amountWithoutDiscount.ToCommaSeparatedString();
                RenderCrossLine();
                return;
            }

            Switch_Hide();
        }

        private void RenderCrossLine()
        {
            // The line is 10 units wider than the text. Example: text width 90 gives size 100 and
            // origin 50. For 90.6 the size truncates to 100 while the origin is 50.3.
            var crossLineSize = _was_coins.TextLineRenderer.TextBounds.Width + 10.0f;
            _cross_line.SpriteRenderer.Size = new Size((int)crossLineSize, _cross_line.SpriteRenderer.Size.Height);
            // Putting the origin at half the width centres the line horizontally on its position.
            _cross_line.TransformModel.Origin = new Vector2D(crossLineSize / 2.0f, 0.0f);
        }

        private void SetCost(double cost)
        {
            // Invariant culture with F2 always gives two decimals and a dot separator, whatever
            // the device locale: 5 becomes "$5.00" and 4.99 becomes "$4.99".
            _txt_price.TextRenderer.Text = "$"+cost.ToString("F2", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// These public helpers each send one event to a node's state machine; the node's own state
        /// machine decides what the event does.
        /// </summary>
        public void BuyCoinsButtonNewLook_NoSoundHover()
        {
            _buyCoinsButtonNewLook.StateMachine.SendEvent("noSoundHover");
        }

        public void BuyCoinsButtonNewLook_YesSoundHover()
        {
            _buyCoinsButtonNewLook.StateMachine.SendEvent("yesSoundHover");
        }

        public void BuyCoinsButtonNewLook_Up()
        {
            _buyCoinsButtonNewLook.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// Also used as the fallback state in BoostBenefitUpdate.
        /// </summary>
        public void ButtonStatesContainerNewLook_UsualBuyCoins()
        {
            _buttonStatesContainerNewLook.StateMachine.SendEvent("usualBuyCoins");
        }

        public void ButtonStatesContainerNewLook_BoostedBuyCoins()
        {
            _buttonStatesContainerNewLook.StateMachine.SendEvent("boostedBuyCoins");
        }

        public void ButtonStatesContainerNewLook_NotBoostedBuyCoins()
        {
            _buttonStatesContainerNewLook.StateMachine.SendEvent("notBoostedBuyCoins");
        }

        public void ButtonStatesContainerNewLook_UltraBoostedBuyCoins()
        {
            _buttonStatesContainerNewLook.StateMachine.SendEvent("ultraBoostedBuyCoins");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }

        public void TelraniaRewards_Hide()
        {
            _telraniaRewards.StateMachine.SendEvent("hide");
        }

        public void TelraniaRewards_Show()
        {
            _telraniaRewards.StateMachine.SendEvent("show");
        }

        /// <summary>
        /// Called from SetAmountOfCoins whenever no discount is shown.
        /// </summary>
        public void Switch_Hide()
        {
            _switch.StateMachine.SendEvent("hide");
        }

        public void Switch_Show()
        {
            _switch.StateMachine.SendEvent("show");
        }

        public void Disclaimer_Off()
        {
            _disclaimer.StateMachine.SendEvent("off");
        }

        public void Disclaimer_On()
        {
            _disclaimer.StateMachine.SendEvent("on");
        }

        protected override void InitializeComponents()
        {
            // Top-level nodes are looked up on the scene object first.
            _background = _sceneObject.FindById<ControlNode>("Background");
            _buyCoinsButtonNewLook = _sceneObject.FindById<ButtonNode>("BuyCoinsButtonNewLook");
            _boostModeHolder = _sceneObject.FindById<ControlNode>("boostModeHolder");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _coinsText = _sceneObject.FindById<ControlNode>("CoinsText");
            _benefits_placeholder = _sceneObject.FindById<ControlNode>("benefits_placeholder");
            _telraniaRewards = _sceneObject.FindById<ControlNode>("telraniaRewards");
            _txt_price = _sceneObject.FindById<BitmapTextNode>("txt_price");
            _timer = _sceneObject.FindById<BitmapTextNode>("timer");
            _switch = _sceneObject.FindById<ControlNode>("Switch");
            _tooltip_placeholder = _sceneObject.FindById<ControlNode>("tooltip_placeholder");
            _popup_bounds = _sceneObject.FindById<ControlNode>("popup_bounds");
            _disclaimer = _sceneObject.FindById<ControlNode>("disclaimer");
            _oddsDisclosureHolder = _sceneObject.FindById<ControlNode>("OddsDisclosureHolder");
            // These lookups search inside nodes found above, so they must come after the lookups
            // of their parents.
            _bg_default = _background.FindById<ControlNode>("bg_default");
            _buttonStatesContainerNewLook = _buyCoinsButtonNewLook.FindById<ControlNode>("buttonStatesContainerNewLook");
            _placeholder_close_up = _closeBtn.FindById<ContainerNode>("placeholder_close_up");
            _placeholder_close_down = _closeBtn.FindById<ContainerNode>("placeholder_close_down");
            _coinsNumber = _coinsText.FindById<BitmapTextNode>("CoinsNumber");
            _was_coins = _switch.FindById<BitmapTextNode>("was_coins");
            _cross_line = _switch.FindById<NinePatchNode>("cross_line");
            _disclaimerText = _disclaimer.FindById<BitmapTextNode>("disclaimerText");

            // The base implementation runs only after every field here has been assigned.
            base.InitializeComponents();
        }
    }
}
