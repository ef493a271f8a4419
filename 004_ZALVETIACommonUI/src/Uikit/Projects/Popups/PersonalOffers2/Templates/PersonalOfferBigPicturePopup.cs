/*
 * Runs a personal-offer popup scene. InitializeComponents first binds fields to scene nodes by id.
 * PostInitialize must then supply the assets, because InitializeAsync reads backgrounds and
 * disclaimer text from them while it fills in the coin amount, price and background for the picked
 * option. Benefit subscription draws the benefit list, wires the tooltip and starts two
 * fire-and-forget widget builds. Boost updates swap the boost indicator and send a button-state
 * event, using the map that InitializeAsync builds. The public methods send one named event from
 * States to a node's state machine.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.Model.BoostMode.Model;
using ZALVETIA.Common.UserInterface.BoostMode.Indicator;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Assets;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Model;
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.Payments;
using Slots.Common.BaseGameSku;
using Slots.Common.MachinePurchase;
using Slots.Common.Managers.PersonalOffer;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3.Components.Transform;
using Monosyne.Ext;
using Monosyne.Fsm;

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Templates
{
    /// <summary>
    /// The attribute ties the class to the scene object whose nodes InitializeComponents looks up
    /// by id.
    /// </summary>
    [SceneResource("Popups/PersonalOffer/scenePersonalOfferBigPictureLt.object")]
    public class PersonalOfferBigPicturePopup: PersonalOfferPopupBase
    {
        /// <summary>
        /// Event names sent to node state machines; each must match a state transition defined in
        /// the scene.
        /// </summary>
        public static class States
        {
            public const string Up = "up";
            public const string Hide = "hide";
            public const string Show = "show";
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string UsualBuyCoins = "usualBuyCoins";
            public const string BoostedBuyCoins = "boostedBuyCoins";
            public const string NotBoostedBuyCoins = "notBoostedBuyCoins";
            public const string UltraBoostedBuyCoins = "ultraBoostedBuyCoins";
            public const string Off = "off";
            public const string On = "on";

        }
        /// <summary>
        /// Raised with PickedOption when the buy button is clicked; the handler is attached in
        /// OnInitialize.
        /// </summary>
        public override event Action<Option<object>> AcceptOfferClicked;

        public override ContainerNode OddsDisclosureHolder => _oddsDisclosureHolder;

        private PersonalOfferBigPictureAssets _assets;
        /// <summary>
        /// Maps a boost type to the button-state method to call; types missing from the map fall
        /// back to the usual buy-coins state.
        /// </summary>
        private IDictionary<BoostType, Action> _boostButtonStates;
        
        /// <summary>
        /// Dispose releases this controller.
        /// </summary>
        private IMachineFeatureWidgetController _benefitWidgetController;
        private IBaseGameSkuWidgetController _baseGameSkuBenefitWidgetController;
        

        /// <summary>
        /// Resolved in InitializeComponents; the nested nodes further down are searched for inside
        /// their parent nodes.
        /// </summary>
        protected ControlNode _background;
        protected ButtonNode _closeBtn;
        protected ControlNode _coinsText;
        protected ControlNode _telraniaRewards;
        protected ButtonNode _buyCoinsButtonBigPicture;
        protected BitmapTextNode _priceText;
        protected ControlNode _boostModeHolder;
        protected ControlNode _benefits_placeholder;
        protected ControlNode _machine_features_holder;
        protected ControlNode _tooltip_placeholder;
        protected ControlNode _disclaimer;
        protected ControlNode _popup_bounds;
        protected ControlNode _oddsDisclosureHolder;
        protected ContainerNode _placeholder_close_up;
        protected ContainerNode _placeholder_close_down;
        protected BitmapTextNode _coinsNumber;
        protected ControlNode _buttonStatesContainerPO;
        protected BitmapTextNode _disclaimerText;

        public PersonalOfferBigPicturePopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Must run before InitializeAsync, which dereferences _assets without a null check.
        /// </summary>
        public void PostInitialize(PersonalOfferBigPictureAssets assets)
        {
            _assets = assets;
        }


        public override Task InitializeAsync(IPersonalOffer offer, PersonalOfferDisplayMode displayMode)
        {
            Offer = offer;
            // The base-game coin amount is the bundle item whose SkuId is 0. Without a picked
            // option, bundle or such item, the amount becomes 0 and the coin number is hidden.
            var baseGameSku = PickedOption?.Bundle?.BundleItems.FirstOrDefault(b => b.SkuId == 0);
            SetAmountOfCoins(baseGameSku?.Quantity ?? 0);
            // With no picked option the cost falls back to 0, which renders as "$0.00".
            SetCost(PickedOption?.Cost ?? 0);


            // Newsfeed display hides the close button and uses the newsfeed background; every
            // other mode uses the regular background.
            if (displayMode == PersonalOfferDisplayMode.Newsfeed)
            {
                _closeBtn.Visible = false;
                // The chosen background becomes the only child of the background node, so it
                // replaces whatever was attached before.
                _assets.SetSingleChild(_assets.NewsfeedBackground, _background);
            }
            else
            {
                _assets.SetSingleChild(_assets.Background, _background);
            }
            
            _disclaimerText.TextRenderer.Text = _assets.DisclaimerText;
            
            // The disclaimer is switched on at every initialization, whatever its earlier state.
            Disclaimer_On();

            // Only None and Boost are mapped, so the NotBoosted and UltraBoosted button states are
            // never chosen by boost updates.
            _boostButtonStates = new Dictionary<BoostType, Action>
            {
                {BoostType.None, ButtonStatesContainerPO_UsualBuyCoins},
                {BoostType.Boost, ButtonStatesContainerPO_BoostedBuyCoins},
            };

            return Task.CompletedTask;
        }


        /// <summary>
        /// Registers for boost updates, draws the benefit list, hooks the tooltip button, then
        /// starts both widget builds without awaiting them.
        /// </summary>
        protected override void SubscribeBenefits()
        {
            BenefitsProvider?.AddBenefitListener<BoostOfferBenefit>(BoostBenefitUpdate);
            UpdateBenefits();
            BenefitsController.ShowTooltipClicked += ShowBenefitsTooltip;
            
            InitBaseGameSkuWidget();
            InitMachineFeaturesWidget();
        }
        

        /// <summary>
        /// Undoes only the listener and tooltip subscriptions; the widgets created on subscribe are
        /// left in place.
        /// </summary>
        protected override void UnsubscribeBenefits()
        {
            BenefitsProvider?.RemoveBenefitListener<BoostOfferBenefit>(BoostBenefitUpdate);
            if (BenefitsController != null)
                BenefitsController.ShowTooltipClicked -= ShowBenefitsTooltip;
        }

        private void UpdateBenefits()
        {
            // Returns without drawing when the placeholder node or the controller is missing.
            if (_benefits_placeholder == null || BenefitsController == null)
            {
                return;
            }
            
            var benefitList = BuildBenefits();
            BenefitsController.ShowBenefits(benefitList, _benefits_placeholder);
        }

        private void ShowBenefitsTooltip()
        {
            // The list is rebuilt on each click, so the tooltip reflects the benefits as they are
            // at that moment.
            var benefitList = BuildBenefits();
            TooltipController?.ShowTooltip(benefitList, _tooltip_placeholder);
        }

        private void BoostBenefitUpdate(BoostOfferBenefit boost)
        {
            BoostIndicatorBaseUiControl uiControl = null;
            // Looks up the indicator for the picked option's page attribute id. A null boost,
            // missing controls or no entry all leave uiControl null.
            boost?.BoostUiControls?.TryGetValue(PickedOption.PageAttributeId, out uiControl);

            // Without an indicator, the holder is emptied and the button returns to the usual
            // buy-coins state.
            if (uiControl == null)
            {
                _boostModeHolder.RemoveAllChildren();
                ButtonStatesContainerPO_UsualBuyCoins();
                return;
            }

            _boostModeHolder.SetSingleChild(uiControl);
            // For example, BoostType.Boost sends BoostedBuyCoins, while a type absent from the map
            // sends UsualBuyCoins.
            _boostButtonStates.TryGetValue(boost.Type, out var boostState);
            (boostState ?? ButtonStatesContainerPO_UsualBuyCoins)?.Invoke();
        }

       

        /// <summary>
        /// Keeps only base-game SKU benefit icons and builds their widget in the machine features
        /// holder. It stops early when there is no factory or no matching benefit. A cancellation
        /// through DisposeCts is swallowed.
        /// </summary>
        private async void InitBaseGameSkuWidget()
        {
            if(BaseGameSkuBenefitWidgetFactory == null)
            {
                return;
            }
            
            try
            {
                var benefitList = BuildBenefits()?
                    .OfType<BaseGameSkuBenefitIconState>()
                    .Select(t => t.BenefitInfo)
                    .ToList();
                if (benefitList.IsNullOrEmpty())
                {
                    return;
                }

                // Passing DisposeCts.Token lets disposal cancel the creation in progress.
                _baseGameSkuBenefitWidgetController =
                    await BaseGameSkuBenefitWidgetFactory.CreateWidgetControllerAsync(_machine_features_holder,
                        benefitList, DisposeCts.Token);
                

            }
            catch (OperationCanceledException)
            {
            }
        }
        
        /// <summary>
        /// Same flow as the SKU widget, but for machine feature icons placed in the same holder,
        /// and no cancellation token is passed to the factory.
        /// </summary>
        private async void InitMachineFeaturesWidget()
        {

            if (BenefitWidgetFactory == null)
            {
                return;
            }
            
            try
            {
                var benefitList = BuildBenefits()?
                    .OfType<MachineFeatureBenefitIconState>()
                    .Select(t => t.BenefitInfo)
                    .ToList();
                if (benefitList.IsNullOrEmpty())
                {
                    return;
                }
                _benefitWidgetController = await BenefitWidgetFactory.CreateWidgetControllerAsync(_machine_features_holder, benefitList);
            }
            catch (OperationCanceledException)
            {
            }
        }
        
        /// <summary>
        /// A zero amount hides the number. Nothing here makes it visible again for a later non-zero
        /// amount.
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
            // Invariant culture with F2 keeps a dot and two decimals in every locale: 4.99 gives
            // "$4.99" and 5 gives "$5.00".
            _priceText.TextRenderer.Text = "$" + cost.ToString("F2", CultureInfo.InvariantCulture);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            
            // The click passes the option picked when the click happens, not the one picked at
            // initialization.
            _buyCoinsButtonBigPicture.Clicked += () =>
            {
                AcceptOfferClicked?.Invoke(PickedOption);
            };
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only released on explicit disposal, before the base class tears down its own
                // state.
                _benefitWidgetController?.Dispose();
            }
            
            base.Dispose(disposing);
        }

        

        /// <summary>
        /// Sends the up event to the close button's state machine.
        /// </summary>
        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Each of these methods sends one States event to a single node's state machine.
        /// </summary>
        public void TelraniaRewards_Hide()
        {
            _telraniaRewards.StateMachine.SendEvent(States.Hide);
        }

        public void TelraniaRewards_Show()
        {
            _telraniaRewards.StateMachine.SendEvent(States.Show);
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

        /// <summary>
        /// The default button state, also used as the fallback when a boost has no indicator or no
        /// mapped state.
        /// </summary>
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

        /// <summary>
        /// Disclaimer_On runs during InitializeAsync; this turns it back off.
        /// </summary>
        public void Disclaimer_Off()
        {
            _disclaimer.StateMachine.SendEvent(States.Off);
        }

        public void Disclaimer_On()
        {
            _disclaimer.StateMachine.SendEvent(States.On);
        }
        

        /// <summary>
        /// The parent nodes (close button, coins text, buy button, disclaimer) must be found before
        /// their children are searched within them. The base call comes last, after every field is
        /// bound.
        /// </summary>
        protected override void InitializeComponents()
        {
            _background = _sceneObject.FindById<ControlNode>("Background");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _coinsText = _sceneObject.FindById<ControlNode>("CoinsText");
            _telraniaRewards = _sceneObject.FindById<ControlNode>("telraniaRewards");
            _buyCoinsButtonBigPicture = _sceneObject.FindById<ButtonNode>("BuyCoinsButtonBigPicture");
            _priceText = _sceneObject.FindById<BitmapTextNode>("PriceText");
            _boostModeHolder = _sceneObject.FindById<ControlNode>("boostModeHolder");
            _benefits_placeholder = _sceneObject.FindById<ControlNode>("benefits_placeholder");
            _machine_features_holder = _sceneObject.FindById<ControlNode>("machine_features_holder");
            _tooltip_placeholder = _sceneObject.FindById<ControlNode>("tooltip_placeholder");
            _disclaimer = _sceneObject.FindById<ControlNode>("disclaimer");
            _popup_bounds = _sceneObject.FindById<ControlNode>("popup_bounds");
            _oddsDisclosureHolder = _sceneObject.FindById<ControlNode>("OddsDisclosureHolder");
            // The cast to AbstractNode selects the FindById that searches within this node instead
            // of the whole scene.
            _placeholder_close_up = ((AbstractNode) _closeBtn).FindById<ContainerNode>("placeholder_close_up");
            _placeholder_close_down = ((AbstractNode) _closeBtn).FindById<ContainerNode>("placeholder_close_down");
            _coinsNumber = ((AbstractNode) _coinsText).FindById<BitmapTextNode>("CoinsNumber");
            _buttonStatesContainerPO = ((AbstractNode) _buyCoinsButtonBigPicture).FindById<ControlNode>("buttonStatesContainerPO");
            _disclaimerText = ((AbstractNode) _disclaimer).FindById<BitmapTextNode>("disclaimerText");
            
            base.InitializeComponents();
        }
        
    }
}
