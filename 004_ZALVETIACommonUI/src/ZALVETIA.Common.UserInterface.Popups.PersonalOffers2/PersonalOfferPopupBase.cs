/*
 * Base for personal-offer popups: it gathers benefit states for an offer option, runs a sale
 * countdown and owns the controllers handed to it. A host first injects collaborators through
 * AddBenefitControllers, AddOddsDisclosureController, ProvideBenefits and ProvidePromocodes, then
 * calls InitializeAsync, which subclasses implement. During display, BuildBenefits turns the
 * current BenefitsProvider and an option's PageAttributeId into one flat, null-free list of icon
 * states, and Update drives the countdown. Dispose cancels DisposeCts, detaches from the provider
 * and disposes the injected controllers.
 */
using ZALVETIA.Common.Model.BenefitIcons;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.Model.Promocode;
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Benefits;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Model;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Payments;
using Slots.Common.BaseGameSku;
using Slots.Common.Controllers;
using Slots.Common.MachinePurchase;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2
{
    /// <summary>
    /// Closes with a bool result through PopupV3Layout&lt;bool&gt;. Subclasses supply the accept
    /// event, InitializeAsync and the subscribe/unsubscribe pair that ProvideBenefits and Dispose
    /// call.
    /// </summary>
    public abstract class PersonalOfferPopupBase : PopupV3Layout<bool>, IPersonalOfferPopup, IOddsHolderUiControl
    {
        /// <summary>
        /// Cancelled once in Dispose, so subclass async work given its token stops when the popup
        /// goes away.
        /// </summary>
        protected readonly CancellationTokenSource DisposeCts;
        /// <summary>
        /// Kept only so Dispose can release it; nothing else in this class reads it.
        /// </summary>
        private ControllerBase _oddsDisclosureController;
        /// <summary>
        /// Null until one of the InitSalesCountdown overloads runs, which is why Update uses a
        /// null-conditional call.
        /// </summary>
        private Countdown _saleCountdown;
        /// <summary>
        /// Raised by subclasses with the option the player accepted.
        /// </summary>
        public abstract event Action<Option<object>> AcceptOfferClicked;

        protected IBenefitsProvider BenefitsProvider { get; private set; }

        protected IList<IBenefitsController> BenefitsControllers { get; private set; }

        /// <summary>
        /// Null when no list was injected; First throws on an empty list, so an injected list must
        /// hold at least one controller before this is read.
        /// </summary>
        protected IBenefitsController BenefitsController => BenefitsControllers?.First();

        protected IList<IBenefitsTooltipController> TooltipControllers { get; private set; }

        /// <summary>
        /// Same rule as BenefitsController: null without a list, throws if the list is empty.
        /// </summary>
        protected IBenefitsTooltipController TooltipController => TooltipControllers?.First();

        protected IMachineFeaturesBenefitWidgetFactory BenefitWidgetFactory { get; private set; }

        protected IBaseGameSkuWidgetFactory BaseGameSkuBenefitWidgetFactory { get; private set; }

        protected IList<PromocodeInfo> Promocodes { get; private set; }

        /// <summary>
        /// Settable by subclasses, normally in InitializeAsync; PickedOption reads it to choose the
        /// default option.
        /// </summary>
        protected IPersonalOffer Offer { get; set; }

        protected PersonalOfferPopupBase(ContainerNode node) : base(node)
        {
            DisposeCts = new CancellationTokenSource();
        }

        /// <summary>
        /// Each call replaces all four references, so an omitted argument resets its slot to null
        /// rather than keeping an earlier value.
        /// </summary>
        public void AddBenefitControllers(IList<IBenefitsController> benefitsControllers = null,
            IList<IBenefitsTooltipController> tooltipControllers = null, IMachineFeaturesBenefitWidgetFactory widgetFactory = null,
            IBaseGameSkuWidgetFactory baseGameSkuWidgetFactory = null)
        {
            BenefitsControllers = benefitsControllers;
            TooltipControllers = tooltipControllers;
            BenefitWidgetFactory = widgetFactory;
            BaseGameSkuBenefitWidgetFactory = baseGameSkuWidgetFactory;
        }

        /// <summary>
        /// Replaces any earlier controller without disposing it; only the last one set is disposed
        /// in Dispose.
        /// </summary>
        public void AddOddsDisclosureController(ControllerBase oddsDisclosureController)
        {
            _oddsDisclosureController = oddsDisclosureController;
        }

        public void ProvideBenefits(IBenefitsProvider benefitsProvider)
        {
            // Passing the same reference again is a no-op, so the popup never subscribes twice to
            // one provider.
            if (benefitsProvider == BenefitsProvider)
                return;
            
            // Runs against the old provider before the swap, which is null on the first call, so
            // subclass UnsubscribeBenefits must cope with a null BenefitsProvider.
            UnsubscribeBenefits();
            BenefitsProvider = benefitsProvider;
            SubscribeBenefits();
        }

        public void ProvidePromocodes(IList<PromocodeInfo> promocodes)
        {
            Promocodes = promocodes;
        }

        /// <summary>
        /// Subclasses override this to report the option the player currently has selected; the
        /// default comes from the offer.
        /// </summary>
        protected virtual Option<object> PickedOption => PersonalOfferOptionsHelper.GetDefault(Offer);

        /// <summary>
        /// Builds benefit state.
        /// </summary>
        /// <param name="option">By default use its own picked option.</param>
        /// <returns>Benefit state.</returns>
        protected IList<IBenefitIconState> BuildBenefits(Option<object> option = null)
        {
            // List keeps insertion order, so the order of lookups below is the order of states
            // returned.
            var benefitsList = new List<IBenefitIconState>();
            // A null argument falls back to PickedOption. BenefitsProvider must already be set
            // through ProvideBenefits, or the first GetBenefit call dereferences null.
            option = option ?? PickedOption;
            // Stamp-card and HP entries are only added when the option's CurrencyId differs from
            // 30000; options with that id get neither.
            if (option.CurrencyId != 30000)
            {
                benefitsList.Add(BenefitsProvider.GetBenefit<StampCardOfferBenefit>()?.State);
            }

            // Each block leaves its state null when the provider lacks that benefit, the benefit
            // has no dictionary, or the dictionary has no entry for PageAttributeId; the null is
            // added anyway and removed by the final filter.
            WheelBenefitIconState wheelState = null;
            BenefitsProvider.GetBenefit<WheelOfferBenefit>()?.WheelBenefits?.TryGetValue(option.PageAttributeId, out wheelState);
            benefitsList.Add(wheelState);

            ExtraPicksBenefitIconState extraPicksState = null;
            BenefitsProvider.GetBenefit<ExtraPicksOfferBenefit>()?.ExtraPicks?.TryGetValue(option.PageAttributeId, out extraPicksState);
            benefitsList.Add(extraPicksState);

            NewExtraPicksBenefitIconState newPicksState = null;
            BenefitsProvider.GetBenefit<ExtraNewPicksOfferBenefit>()?.ExtraWheels?.TryGetValue(option.PageAttributeId, out newPicksState);
            benefitsList.Add(newPicksState);

            PalaceScapesBoxBenefitIconState scapesState = null;
            BenefitsProvider.GetBenefit<PalaceScapesBoxOfferBenefit>()?.ScapesBoxInfos?.TryGetValue(option.PageAttributeId, out scapesState);
            benefitsList.Add(scapesState);

            PalaceGoldiesBenefitIconState goldiesState = null;
            BenefitsProvider.GetBenefit<PalaceGoldiesOfferBenefit>()?.GoldiesInfos?.TryGetValue(option.PageAttributeId, out goldiesState);
            benefitsList.Add(goldiesState);

            DoubleGoldiesIconState doubleState = null;
            BenefitsProvider.GetBenefit<DoubleGoldiesBenefit>()?.DoubleGoldiesInfo?.TryGetValue(option.PageAttributeId, out doubleState);
            benefitsList.Add(doubleState);
            
            SkinSpinBenefitIconState skinSpinState = null;
            BenefitsProvider.GetBenefit<SkinSpinOfferBenefit>()?.SkinSpinInfos?.TryGetValue(option.PageAttributeId, out skinSpinState);
            benefitsList.Add(skinSpinState);

            SkuBoxBenefitIconState skuBoxBenefitsIconState = null;
            BenefitsProvider.GetBenefit<SkuBoxOfferBenefit>()?.SkuBoxInfos?.TryGetValue(option.PageAttributeId, out skuBoxBenefitsIconState);
            benefitsList.Add(skuBoxBenefitsIconState);

            CraftingBenefitIconState boxBenefitsIconState = null;
            BenefitsProvider.GetBenefit<BoxOfferBenefit>()?.BoxInfos?.TryGetValue(option.PageAttributeId, out boxBenefitsIconState);
            benefitsList.Add(boxBenefitsIconState);

            TokensBenefitIconState tokensBenefitsIconState = null;
            BenefitsProvider.GetBenefit<TokensBenefit>()?.IconStates?.TryGetValue(option.PageAttributeId, out tokensBenefitsIconState);
            benefitsList.Add(tokensBenefitsIconState);

            CraftingJokerBoxBenefitIconState jokerBoxBenefitsIconState = null;
            BenefitsProvider.GetBenefit<CraftingJokerBoxBenefit>()?.BoxInfos?.TryGetValue(option.PageAttributeId, out jokerBoxBenefitsIconState);
            benefitsList.Add(jokerBoxBenefitsIconState);

            CollectiblesBenefitIconState collectiblesBenefitsIconState = null;
            BenefitsProvider.GetBenefit<ChestOfferBenefit>()?.BenefitInfos?.TryGetValue(option.PageAttributeId, out collectiblesBenefitsIconState);
            benefitsList.Add(collectiblesBenefitsIconState);

            TreatPointsBenefitIconState treatPointsBenefitsIconState = null;
            BenefitsProvider.GetBenefit<TreatPointsBenefit>()?.TreatPoints?.TryGetValue(option.PageAttributeId, out treatPointsBenefitsIconState);
            benefitsList.Add(treatPointsBenefitsIconState);
            
            CraftingPointsBoosterBenefitsIconState craftingPointsBoosterBenefitsIconState = null;
            BenefitsProvider.GetBenefit<CraftingPointsBoosterBenefit>()?.IconStates?.TryGetValue(option.PageAttributeId, out craftingPointsBoosterBenefitsIconState);
            benefitsList.Add(craftingPointsBoosterBenefitsIconState);

            ExpressSuperBonusBenefitIconState expressSuperBonusBenefitIconState = null;
            BenefitsProvider.GetBenefit<ExpressSuperBonusBenefit>()?.ExpressSuperBonusStates?.TryGetValue(option.PageAttributeId, out expressSuperBonusBenefitIconState);
            benefitsList.Add(expressSuperBonusBenefitIconState);

            GoldenWheelBenefitIconState goldenWheelBenefitIconState = null;
            BenefitsProvider.GetBenefit<GoldenWheelBenefit>()?.GoldenWheelStates?.TryGetValue(option.PageAttributeId, out goldenWheelBenefitIconState);
            benefitsList.Add(goldenWheelBenefitIconState);
            
            PetAccessoryBenefitIconState petAccessoryBenefitIconState = null;
            BenefitsProvider.GetBenefit<PetAccesoryBenefit>()?.PetAccessoryStates?.TryGetValue(option.PageAttributeId, out petAccessoryBenefitIconState);
            benefitsList.Add(petAccessoryBenefitIconState);
            
            TrsBenefitIconState trsBenefitIconState = null;
            BenefitsProvider.GetBenefit<TrsOfferBenefit>()?.TrsPoints?.TryGetValue(option.PageAttributeId, out trsBenefitIconState);
            benefitsList.Add(trsBenefitIconState);

            // Unlike the other entries this one is always a new non-null state, so it is always
            // present in the result for these options.
            if (option.CurrencyId != 30000)
            {
                var maxHpBenefitState = new HpBenefitIconState();
                benefitsList.Add(maxHpBenefitState);
            }

            BoostBenefitIconState boostBenefitIconState = null;
            BenefitsProvider.GetBenefit<BoostOfferPurchaseBenefit>()?.BoostStates?.TryGetValue(option.PageAttributeId, out boostBenefitIconState);
            benefitsList.Add(boostBenefitIconState);

            PetProgressBoostBenefitIconState boostPetProgressBenefitState = null;
            BenefitsProvider.GetBenefit<PetProgressBoostBenefit>()?.PetProgressBoost?.TryGetValue(option.PageAttributeId, out boostPetProgressBenefitState);
            benefitsList.Add(boostPetProgressBenefitState);

            // Machine-feature benefits map one page to a list of states, which is flattened into
            // the result instead of being added as one item.
            IList<MachineFeatureBenefitIconState> machineFeaturesBenefitsState = null;
            BenefitsProvider.GetBenefit<MachineFeatureBenefit>()?.MachineFeatures?.TryGetValue(option.PageAttributeId, out machineFeaturesBenefitsState);

            // A missing list adds nothing; null items inside a found list are still dropped by the
            // final filter.
            if (machineFeaturesBenefitsState != null)
            {
                machineFeaturesBenefitsState.ForEach(t => benefitsList.Add(t));
            }

            ExternalBonusGameBenefitIconState externalBonusMinigameBenefitsIconState = null;
            BenefitsProvider.GetBenefit<ExternalBonusGameBenefit>()?.ExternalBonusGameStates
                .TryGetValue(option.PageAttributeId, out externalBonusMinigameBenefitsIconState);
            benefitsList.Add(externalBonusMinigameBenefitsIconState);

            DigitDashBoosterBenefitIconState digitDashBoosterIconState = null;
            BenefitsProvider.GetBenefit<DigitDashBoosterBenefit>()?.DigitDashBooster?.TryGetValue(option.PageAttributeId, out digitDashBoosterIconState);
            benefitsList.Add(digitDashBoosterIconState);
            
            PetWashMeBenefitIconState petWashMeBenefitIconState = null;
            BenefitsProvider.GetBenefit<PetWashMeBenefit>()?.IconStates?.TryGetValue(option.PageAttributeId, out petWashMeBenefitIconState);
            benefitsList.Add(petWashMeBenefitIconState);

            GamePassBenefitIconState gamePassBenefitIconState = null;
            BenefitsProvider.GetBenefit<GamePassBenefit>()?.IconStates?.TryGetValue(option.PageAttributeId, out gamePassBenefitIconState);
            benefitsList.Add(gamePassBenefitIconState);

            ReelTravelersBoosterBenefitIconState reelTravelersBoosterBenefitIconState = null;
            BenefitsProvider.GetBenefit<ReelTravelesBoosterBenefit>()?.IconStates?.TryGetValue(option.PageAttributeId, out reelTravelersBoosterBenefitIconState);
            benefitsList.Add(reelTravelersBoosterBenefitIconState);
            
            SnapsBoostersBenefitIconState snapsBoostersBenefitsIconState = null;
            BenefitsProvider.GetBenefit<SnapsBoostersBenefit>()?.IconStates?.TryGetValue(option.PageAttributeId, out snapsBoostersBenefitsIconState);
            benefitsList.Add(snapsBoostersBenefitsIconState);
            
            LuckyItemBenefitIconState luckyItemBenefitIconState = null;
            BenefitsProvider.GetBenefit<LuckyItemBenefit>()?.IconStates?.TryGetValue(option.PageAttributeId, out luckyItemBenefitIconState);
            benefitsList.Add(luckyItemBenefitIconState);

            // Base-game SKU states are flattened the same way as machine features, keeping their
            // position after the lucky-item entry.
            IList<BaseGameSkuBenefitIconState> machineFeatureState = null;
            BenefitsProvider.GetBenefit<BaseGameSkuBenefit>()?.MachineFeatures?.TryGetValue(option.PageAttributeId, out machineFeatureState);

            if (machineFeatureState != null)
            {
                machineFeatureState.ForEach(t => benefitsList.Add(t));
            }

            PetExtraTimeBenefitIconState petExtraTimeBenefitIconState = null;
            BenefitsProvider.GetBenefit<PetLevelResetExtraTimeBenefit>()?.IconStates?.
                TryGetValue(option.PageAttributeId, out petExtraTimeBenefitIconState);
            benefitsList.Add(petExtraTimeBenefitIconState);

            ProgressiveChestBenefitIconState progressiveChestIconState = null;
            BenefitsProvider.GetBenefit<ProgressiveChestBenefit>()?.IconStates?.
                TryGetValue(option.PageAttributeId, out progressiveChestIconState);
            benefitsList.Add(progressiveChestIconState);

            ScratchCardBenefitIconState scratchCardIconState = null;
            BenefitsProvider.GetBenefit<ScratchCardBenefit>()?.IconStates?.
                TryGetValue(option.PageAttributeId, out scratchCardIconState);
            benefitsList.Add(scratchCardIconState);
            
            StdTilesBenefitIconState stdTilesIconState = null;
            BenefitsProvider.GetBenefit<StdTilesBenefit>()?.IconStates?.
                TryGetValue(option.PageAttributeId, out stdTilesIconState);
            benefitsList.Add(stdTilesIconState);
            
            CoinDozerChipsBenefitIconState coinDozerChipsIconState = null;
            BenefitsProvider.GetBenefit<CoinDozerChipsBenefit>()?.IconStates?.
                TryGetValue(option.PageAttributeId, out coinDozerChipsIconState);
            benefitsList.Add(coinDozerChipsIconState);
            
            SlotFactoryCratesBenefitIconState slotFactoryCratesIconState = null;
            BenefitsProvider.GetBenefit<SlotFactoryCratesBenefit>()?.IconStates?.
                TryGetValue(option.PageAttributeId, out slotFactoryCratesIconState);
            benefitsList.Add(slotFactoryCratesIconState);
            
            GemsBenefitIconState gemsIconState = null;
            BenefitsProvider.GetBenefit<GemsBenefit>()?.IconStates?.
                TryGetValue(option.PageAttributeId, out gemsIconState);
            benefitsList.Add(gemsIconState);

            // Drops every null placeholder. Example: CurrencyId 30000 with only a wheel entry for
            // the page gives [wheel]; any other CurrencyId with a stamp-card state and the same
            // wheel gives [stamp card, wheel, HP].
            return benefitsList.FindAll(t => t != null);
        }

        protected void InitSalesCountdown(DateTime endTime, BitmapTextNode timerText)
        {
            // Remaining time is endTime minus the local DateTime.Now, so endTime must be in local
            // time. Calling again replaces the previous countdown.
            _saleCountdown = new Countdown(() => endTime - DateTime.Now, t =>
            {
                // Hours come from TotalHours cast to int, so they can pass 24 and are not wrapped
                // into days: 26 h 5 min 9 s shows as "26:05:09", and 1 h 2 min 3 s as "01:02:03".
                timerText.TextRenderer.Text = $"{(int)t.TotalHours:00}:{t:mm\\:ss}";
            }, () =>
            {
                // The third callback clears the label, so the text is empty once the countdown
                // finishes.
                timerText.TextRenderer.Text = string.Empty;
            });
        }
        
        /// <summary>
        /// Variant for callers that draw the remaining time themselves; it passes no finish
        /// callback, so nothing here clears their display.
        /// </summary>
        protected void InitSalesCountdown(DateTime endTime, Action<TimeSpan> salesAction) 
            => _saleCountdown = new Countdown(() => endTime - DateTime.Now, salesAction);

        /// <summary>
        /// Must be called each frame for the countdown to advance; before InitSalesCountdown it
        /// does nothing.
        /// </summary>
        public void Update() => _saleCountdown?.Update();

        /// <summary>
        /// Default does nothing and completes at once; subclasses override it to react after a
        /// payment succeeds.
        /// </summary>
        public virtual Task HandleSuccessfulPurchaseAsync(Slots.Common.PaymentsV2.PaymentInfo paymentInfo)
        {
            return Task.CompletedTask;
        }

		/// <summary>
        /// Initializes popup
        /// </summary>
        /// <param name="offer">Personal offer</param>
        /// <param name="displayMode">Personal offer display mode</param>
        /// <returns>Returns value indicating when the initialization is completed</returns>
		public abstract Task InitializeAsync(IPersonalOffer offer, Slots.Common.Managers.PersonalOffer.PersonalOfferDisplayMode displayMode);

		/// <summary>
		/// Null by default, meaning the popup offers no node for odds disclosure; subclasses that
		/// show odds return their container.
		/// </summary>
		public virtual ContainerNode OddsDisclosureHolder => null;

		protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cancelled first so pending subclass tasks stop before the objects they use are
                // disposed below.
                DisposeCts.Cancel();
                // Detaches while BenefitsProvider is still set; clearing it first would leave
                // implementations nothing to unsubscribe from.
                UnsubscribeBenefits();
                BenefitsProvider = null;
                // ToList yields a List whose ForEach is used here; null entries are skipped and
                // each controller is disposed once per Dispose call.
                TooltipControllers?.ToList().ForEach(c => c?.Dispose());
                BenefitsControllers?.ToList().ForEach(c => c?.Dispose());
                _oddsDisclosureController?.Dispose();
            }

            // Base disposal runs last, after this class has released what it owns.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called by ProvideBenefits right after BenefitsProvider is set to a new value, which may
        /// be null.
        /// </summary>
        protected abstract void SubscribeBenefits();

        /// <summary>
        /// Called by ProvideBenefits before the provider is swapped and by Dispose before it is
        /// cleared, so it always sees the provider being left.
        /// </summary>
        protected abstract void UnsubscribeBenefits();
    }
}
