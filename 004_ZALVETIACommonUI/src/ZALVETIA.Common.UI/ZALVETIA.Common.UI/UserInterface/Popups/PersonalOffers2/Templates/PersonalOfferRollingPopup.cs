/*
 * Drives the rolling personal-offer popup scene: it binds named scene nodes, fills in the coin
 * amount and price from the picked payment option, and switches scene state machines by sending
 * string events. Callers must call PostInitialize before InitializeAsync. PostInitialize stores
 * the assets and selects one of three content layouts by purchase step, and InitializeAsync then
 * places the background asset and builds the boost-to-button-state map. Benefit updates from the
 * provider swap the boost indicator and the look of the buy button. The big buy button raises
 * AcceptOfferClicked with the picked option.
 */
using ZALVETIA.Common.Model.BoostMode.Model;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Assets;
using Monosyne.Ext;
using Slots.Common.API.Model.Payments;
using Slots.Common.API.Model.SkuData;
using S = Slots.Common.Scene.Resources.SceneResourceAttribute;
using A = Slots.Common.Scene.Resources.AsyncStates;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;
using ZALVETIA.Common.UserInterface.BoostMode.Indicator;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

//BASED ON Scene: PersonalOfferRollingLT

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Templates
{
    /// <summary>
    /// The attribute names the scene file this popup is built from.
    /// </summary>
    [S("Popups/PersonalOffer/scenePersonalOfferRollingLt.object", A.Unloaded)]
    public class PersonalOfferRollingPopup : PersonalOfferPopupBase
    {
        /// <summary>
        /// These scene nodes are found by id in InitializeComponents, and their names mirror the
        /// node ids in the scene.
        /// </summary>
        protected ControlNode _background;
        protected ControlNode _content_rolling;
        protected ButtonNode _closeBtn;
        protected ControlNode _popup_bounds;
        protected BitmapTextNode _fakePriceText1;
        protected BitmapTextNode _fakePriceText2;
        protected ContainerNode _coinsText;
        protected ButtonNode _buyCoinsButtonBigPicture;
        protected BitmapTextNode _priceText;
        protected ContainerNode _boostModeHolder;
        protected ContainerNode _benefits_placeholder;
        protected ContainerNode _tooltip_placeholder;
        protected ContainerNode _placeholder_close_up;
        protected ContainerNode _placeholder_close_down;
        protected BitmapTextNode _coinsNumber;
        protected ControlNode _buttonStatesContainerPO;

        private PersonalOfferRollingAssets _assets;
        /// <summary>
        /// Holds the layout action chosen in PostInitialize.
        /// </summary>
        private System.Action _layoutState;

        /// <summary>
        /// Maps a BoostType to a buy-button state event; only None and Boost are present, and other
        /// types fall back to the usual state in BoostBenefitUpdate.
        /// </summary>
        private IDictionary<BoostType, System.Action> _boostButtonStates;

        public PersonalOfferRollingPopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// purchaseStep is a zero-based index into the three layouts: 0 sends "one", 1 sends "two",
        /// 2 sends "three", and any other value throws IndexOutOfRangeException.
        /// </summary>
        public void PostInitialize(PersonalOfferRollingAssets assets, int purchaseStep)
        {
            _assets = assets;

            System.Action[] layoutBlocks = {
                ContentRolling_One,
                ContentRolling_Two,
                ContentRolling_Three
            };

            _layoutState = layoutBlocks[purchaseStep];
            _layoutState();
        }

        public override Task InitializeAsync(Model.IPersonalOffer offer, Slots.Common.Managers.PersonalOffer.PersonalOfferDisplayMode displayMode)
        {
            Offer = offer;


            var currentOption = PickedOption;
            // The bundle item with SkuId 0 supplies the coin quantity; it is the same item
            // PersonalOfferOptionsHelper checks for boosted coins. With no picked option the
            // amount is 0.
            var bundleItems = currentOption?.Bundle?.BundleItems?.FirstOrDefault(b => b.SkuId == 0);
            SetAmountOfCoins(bundleItems?.Quantity ?? 0);
            
            // A missing option gives a cost of 0, shown as $0.00.
            SetCost(PickedOption?.Cost ?? 0);

            // Depends on PostInitialize having set _assets; a null _assets throws here.
            _assets.SetSingleChild(_assets.Background, _background);
            // BoostBenefitUpdate reads this map whenever it finds a boost control, so the map must
            // exist before such a benefit arrives.
            _boostButtonStates = new Dictionary<BoostType, System.Action>
            {
                {BoostType.None, ButtonStatesContainerPO_UsualBuyCoins},
                {BoostType.Boost, ButtonStatesContainerPO_BoostedBuyCoins},
            };

            return Task.CompletedTask;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Forwards whichever option is picked at click time, not the one picked at
            // initialization.
            _buyCoinsButtonBigPicture.Clicked += () => {
                AcceptOfferClicked?.Invoke(PickedOption);
            };
        }

        protected override void SubscribeBenefits()
        {
            // With the BenefitsProvider class, a stored BoostOfferBenefit is replayed to
            // BoostBenefitUpdate during this call.
            BenefitsProvider?.AddBenefitListener<BoostOfferBenefit>(BoostBenefitUpdate);
            UpdateBenefits();

            // Each tooltip request rebuilds the benefit list rather than reusing the one already
            // shown.
            BenefitsController.ShowTooltipClicked += ShowBenefitsTooltip;
        }

        protected override void UnsubscribeBenefits()
        {
            BenefitsProvider?.RemoveBenefitListener<BoostOfferBenefit>(BoostBenefitUpdate);
            if (BenefitsController != null)
                BenefitsController.ShowTooltipClicked -= ShowBenefitsTooltip;
        }

        private void UpdateBenefits()
        {
            // Without a placeholder or a controller there is nowhere to show benefits, so nothing
            // is built.
            if (_benefits_placeholder == null || BenefitsController == null)
            {
                return;
            }

            var benefits = BuildBenefits();
            BenefitsController.ShowBenefits(benefits, _benefits_placeholder, true, int.MaxValue);
        }

        private void ShowBenefitsTooltip()
        {
            var benefits = BuildBenefits();
            TooltipController?.ShowTooltip(benefits, _tooltip_placeholder);
        }

        /// <summary>
        /// Receives null when the boost benefit is removed. That case, and a boost with no control
        /// for the PageAttributeId of the picked option, clears the holder and resets the button to
        /// the usual state.
        /// </summary>
        private void BoostBenefitUpdate(BoostOfferBenefit boost)
        {
            BoostIndicatorBaseUiControl boostControl = null;
            boost?.BoostUiControls?.TryGetValue(PickedOption.PageAttributeId, out boostControl);

            if (boostControl == null)
            {
                _boostModeHolder.RemoveAllChildren();
                ButtonStatesContainerPO_UsualBuyCoins();
                return;
            }

            _boostModeHolder.SetSingleChild(boostControl);

            System.Action buttonAction;
            // A BoostType missing from the map leaves buttonAction null, which falls back to the
            // usual buy-coins state.
            _boostButtonStates.TryGetValue(boost.Type, out buttonAction);
            (buttonAction ?? ButtonStatesContainerPO_UsualBuyCoins)();

        }

        /// <summary>
        /// A zero quantity, including the no-option case from InitializeAsync, hides the number
        /// node.
        /// </summary>
        private void SetAmountOfCoins(long amountOfCoins)
        {
            _coinsNumber.TextRenderer.Text = amountOfCoins.ToCommaSeparatedString();

            if (amountOfCoins == 0)
            {
                _coinsNumber.Visible = false;
            }
        }

        private void SetCost(double cost)
        {
            // The invariant culture keeps a dot separator: a cost of 4.5 becomes "$4.50" and
            // 19.999 becomes "$20.00". The same text goes to the price node and both fake price
            // nodes.
            var text = "$" + cost.ToString("F2", CultureInfo.InvariantCulture);
            _priceText.TextRenderer.Text = text;
            _fakePriceText1.TextRenderer.Text = text;
            _fakePriceText2.TextRenderer.Text = text;
        }

        /// <summary>
        /// Each of these helpers sends one event from States to the state machine of the named
        /// node.
        /// </summary>
        public void ContentRolling_One()
        {
            _content_rolling.StateMachine.SendEvent(States.One);
        }

        public void ContentRolling_Two()
        {
            _content_rolling.StateMachine.SendEvent(States.Two);
        }

        public void ContentRolling_Three()
        {
            _content_rolling.StateMachine.SendEvent(States.Three);
        }

        public void BuyCoinsButtonBigPicture_NoSoundHover()
        {
            _buyCoinsButtonBigPicture.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void BuyCoinsButtonBigPicture_YesSoundHover()
        {
            _buyCoinsButtonBigPicture.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void BuyCoinsButtonBigPicture_Up()
        {
            _buyCoinsButtonBigPicture.StateMachine.SendEvent(States.Up);
        }

        public void ButtonStatesContainerPO_UsualBuyCoins()
        {
            _buttonStatesContainerPO.StateMachine.SendEvent(States.UsualBuyCoins);
        }

        public void ButtonStatesContainerPO_BoostedBuyCoins()
        {
            _buttonStatesContainerPO.StateMachine.SendEvent(States.BoostedBuyCoins);
        }

        public void ButtonStatesContainerPO_NotBoostedBuyCoins()
        {
            _buttonStatesContainerPO.StateMachine.SendEvent(States.NotBoostedBuyCoins);
        }

        public void ButtonStatesContainerPO_UltraBoostedBuyCoins()
        {
            _buttonStatesContainerPO.StateMachine.SendEvent(States.UltraBoostedBuyCoins);
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            // Top-level nodes are found first because later lookups search inside them; moving a
            // child lookup above the lookup of its parent would search a null node.
            _background = _sceneObject.FindById<ControlNode>("Background");
            _content_rolling = _sceneObject.FindById<ControlNode>("content_rolling");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _popup_bounds = _sceneObject.FindById<ControlNode>("popup_bounds");
            _fakePriceText1 = _content_rolling.FindById<BitmapTextNode>("FakePriceText1");
            _fakePriceText2 = _content_rolling.FindById<BitmapTextNode>("FakePriceText2");
            _coinsText = _content_rolling.FindById<ContainerNode>("CoinsText");
            _buyCoinsButtonBigPicture = _content_rolling.FindById<ButtonNode>("BuyCoinsButtonBigPicture");
            _priceText = _content_rolling.FindById<BitmapTextNode>("PriceText");
            _boostModeHolder = _content_rolling.FindById<ContainerNode>("boostModeHolder");
            _benefits_placeholder = _content_rolling.FindById<ContainerNode>("benefits_placeholder");
            _tooltip_placeholder = _content_rolling.FindById<ContainerNode>("tooltip_placeholder");
            _placeholder_close_up = _closeBtn.FindById<ContainerNode>("placeholder_close_up");
            _placeholder_close_down = _closeBtn.FindById<ContainerNode>("placeholder_close_down");
            _coinsNumber = _coinsText.FindById<BitmapTextNode>("CoinsNumber");
            _buttonStatesContainerPO = _buyCoinsButtonBigPicture.FindById<ControlNode>("buttonStatesContainerPO");
            // The base runs after every field here is assigned.
            base.InitializeComponents();
        }

        /// <summary>
        /// These are the event names sent to the scene state machines, so they must match the state
        /// names in the scene file.
        /// </summary>
        public static class States
        {
            public const string One = "one";
            public const string Two = "two";
            public const string Three = "three";
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
            public const string UsualBuyCoins = "usualBuyCoins";
            public const string BoostedBuyCoins = "boostedBuyCoins";
            public const string NotBoostedBuyCoins = "notBoostedBuyCoins";
            public const string UltraBoostedBuyCoins = "ultraBoostedBuyCoins";
        }
        /// <summary>
        /// Raised with the picked option when the big buy button is clicked.
        /// </summary>
        public override event System.Action<Option<object>> AcceptOfferClicked;
    }
}
