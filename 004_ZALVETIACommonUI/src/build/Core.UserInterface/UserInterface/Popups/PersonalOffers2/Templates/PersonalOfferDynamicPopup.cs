/*
 * Builds a personal offer popup that puts one option item into each pair of content and tooltip
 * holders in the scene, picking the background by display mode and showing the disclaimer.
 * PostInitialize must run first. It stores the assets and the item factory and collects the
 * holders contentHolder1..N and tooltipHolder1..N, which InitializeAsync and AddOptionItems then
 * read. The supplied factory produces each item, which is attached to its content holder and wired
 * so its accept click is re-raised as this popup's AcceptOfferClicked. The created items are kept
 * in _options, which the benefit and boost updates walk and Dispose unsubscribes and disposes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.BenefitIcons;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Assets;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Model;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.Payments;
using Slots.Common.Managers.PersonalOffer;
using Slots.Common.Utils;
using Slots.Common.Scene.Resources;
using Slots.Common.PaymentsV2;
using Monosyne.Fsm;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Templates {
    [DynamicSceneResource("Popups/PersonalOffer/scenePersonalOffer{4}Options.object", AsyncStates.Ready)]
    public class PersonalOfferDynamicPopup : PersonalOfferPopupBase {
        /// <summary>
        /// Holds the items created by AddOptionItems, in placement order. Benefit subscription,
        /// boost updates and Dispose all iterate this list, so it only contains items whose
        /// creation has finished.
        /// </summary>
        private readonly IList<IPoOptionItem> _options = new List<IPoOptionItem>();

        private PersonalOffer3PoAssets _assets;

        /// <summary>
        /// The factory supplied through PostInitialize. CreateOptionItemAsync calls it with the
        /// option, its two controllers, a deferred benefit builder, the tooltip holder, the
        /// option's cost rank, the holder count, the title flag and the icon limit.
        /// </summary>
        private Func<Option<object>, IBenefitsController, IBenefitsTooltipController, Func<IList<IBenefitIconState>>, ContainerNode, int, int, bool, int, Task<IPoOptionItem>> _createOptionItemFunc;
        private int _iconsLimitPerOption;
        private bool _benefitsWithTitlePerOption;
        /// <summary>
        /// Filled by InitializeDynamicHolders. Index i holds the nodes whose id ends in i+1, and
        /// the same index picks the entries of the base BenefitsControllers and TooltipControllers.
        /// </summary>
        private List<ContainerNode> _optionHolders;
        private List<ContainerNode> _tooltipHolders;

        protected ContainerNode _background;
        protected ButtonNode _closeBtn;
        protected ContainerNode _contentHolder1;
        protected ContainerNode _contentHolder2;
        protected ContainerNode _contentHolder3;
        protected ContainerNode _contentHolder4;
        protected ContainerNode _tooltipHolder4;
        protected ContainerNode _tooltipHolder3;
        protected ContainerNode _tooltipHolder2;
        protected ContainerNode _tooltipHolder1;
        protected ContainerNode _popup_bounds;
        protected ControlNode _disclaimer;
        protected ContainerNode _oddsDisclosureHolder;
        protected ContainerNode _placeholder_close_up;
        protected ContainerNode _placeholder_close_down;
        protected BitmapTextNode _disclaimerText;

        public override event Action<Option<object>> AcceptOfferClicked;

        public override ContainerNode OddsDisclosureHolder {
            get {
                return _oddsDisclosureHolder;
            }
        }

        public PersonalOfferDynamicPopup(ContainerNode node) : base(node) {
        }

        /// <summary>
        /// Must be called before InitializeAsync, because without it _assets and the holder lists
        /// are null and InitializeAsync throws when it reads them. optionsCount sets how many
        /// holder pairs are looked up, and so the most options that can be shown.
        /// </summary>
        public void PostInitialize(
            PersonalOffer3PoAssets assets,
            int optionsCount,
            int iconsLimitPerOption,
            bool benefitsWithTitle,
            Func<Option<object>, IBenefitsController, IBenefitsTooltipController,
                Func<IList<IBenefitIconState>>, ContainerNode, int, int, bool, int, Task<IPoOptionItem>> createOptionItemFunc) {

            _assets = assets;
            _createOptionItemFunc = createOptionItemFunc;
            _iconsLimitPerOption = iconsLimitPerOption;
            _benefitsWithTitlePerOption = benefitsWithTitle;

            InitializeDynamicHolders(optionsCount);
        }

        public override Task InitializeAsync(IPersonalOffer offer, PersonalOfferDisplayMode displayMode) {
            Offer = offer;
            // Newsfeed mode hides the close button and uses the newsfeed background. Every other
            // mode uses the standard background.
            if (displayMode == PersonalOfferDisplayMode.Newsfeed) {
                _closeBtn.Visible = false;
                _assets.SetSingleChild(_assets.NewsfeedBackground, _background);
            }
            else {
                _assets.SetSingleChild(_assets.Background, _background);
            }
            _disclaimerText.TextRenderer.Text = _assets.DisclaimerText;

            Disclaimer_On();

            // The returned task completes only after every option item has been created and
            // attached, so a caller awaiting it sees a filled _options.
            return AddOptionItems();
        }

        private async Task AddOptionItems() {
            var options = PersonalOfferOptionsHelper.GetOptions(Offer);
            // A null or empty option list leaves the popup with no items. The background and
            // disclaimer set above still apply.
            if (options.IsNullOrEmpty()) return;

            // This LINQ query is deferred, so it is sorted again on each FirstIndexOf call inside
            // the loop. OrderBy is stable, so options with equal cost keep their original order.
            var optionIdsSortedByCost = options.OrderBy(o => o.Cost).Select(o => o.OptionId);

            // Caps the count at the number of holders. For example, 5 options and 4 holders place
            // the options at indexes 0 to 3 and drop the fifth.
            var totalOptionsCount = options.Count > _optionHolders.Count ? _optionHolders.Count : options.Count;

            // Checked over all options, not only the placed ones. When true, the close button is
            // hidden and every created item also gets UpgradePrize.
            bool hasUpgradeOption = options.Any(o => o.CurrencyId == 30000 && Offer.OfferTypeId == 4);   

            if (hasUpgradeOption) {
                _closeBtn.Hidden = true;
            }

            for (int i = 0; i < totalOptionsCount; i++) {
                var option = options[i];
                // A null entry leaves its holder empty and adds no item, so after it the _options
                // indexes no longer match the holder indexes.
                if (option == null) continue;

                // Gives a 1-based rank by cost. With costs 10, 5 and 20 at indexes 0, 1 and 2, the
                // ordered ids put index 1 first, so the option at index 0 gets number 2.
                var optionNumber = optionIdsSortedByCost.FirstIndexOf(optionId => optionId == option.OptionId) + 1;
                // Items are awaited one at a time, so creation and attachment follow the option
                // order. The holder count, not the capped count, is passed as the total.
                var optionItem = await CreateOptionItemAsync(option, _optionHolders[i], _tooltipHolders[i], BenefitsControllers[i], TooltipControllers[i], optionNumber, _optionHolders.Count, hasUpgradeOption);

                _options.Add(optionItem);
            }
        }

        private void InitializeDynamicHolders(int optionsCount) {
            _optionHolders = new List<ContainerNode>();
            _tooltipHolders = new List<ContainerNode>();
            // Ids are 1-based, so optionsCount 3 looks up contentHolder1..3 and tooltipHolder1..3.
            // Zero leaves both lists empty, and no option can then be placed.
            for (int i = 1; i <= optionsCount; i++) {
                _optionHolders.Add(_sceneObject.FindById<ContainerNode>("contentHolder" + i));
                _tooltipHolders.Add(_sceneObject.FindById<ContainerNode>("tooltipHolder" + i));
            }
        }

        protected override void SubscribeBenefits() {
            // A null provider skips the boost listener, but the items below are still refreshed
            // and given their widgets.
            BenefitsProvider?.AddBenefitListener<BoostOfferBenefit>(BoostBenefitUpdate);

            // Acts only on items already in _options. Each item shows its reward benefits first,
            // and only then are its benefit and base game widgets initialised through the base
            // factories.
            UpdateBenefits();
            _options.ForEach(t => t.InitBenefitWidget(BenefitWidgetFactory));
            _options.ForEach(t => t.InitBaseGameSkuWidgets(BaseGameSkuBenefitWidgetFactory));
        }

        protected override void UnsubscribeBenefits() {
            BenefitsProvider?.RemoveBenefitListener<BoostOfferBenefit>(BoostBenefitUpdate);
        }

        private void UpdateBenefits() {
            foreach (var item in _options) {
                item.ShowRewardBenefits();
            }
        }

        /// <summary>
        /// Runs for each boost update. Every item gets the control stored under its option's
        /// PageAttributeId, or null when the boost, its control map or that key is missing. The
        /// boost type is None when the boost itself is null.
        /// </summary>
        private void BoostBenefitUpdate(BoostOfferBenefit boost) {
            foreach (var item in _options) {
                ZALVETIA.Common.UserInterface.BoostMode.Indicator.BoostIndicatorBaseUiControl control = null;
                boost?.BoostUiControls?.TryGetValue(item.Option.PageAttributeId, out control);
                item.BoostBenefitUpdate(control, boost?.Type ?? ZALVETIA.Common.Model.BoostMode.Model.BoostType.None);
            }
        }

        private async Task<IPoOptionItem> CreateOptionItemAsync(
            Option<object> option,
            ContainerNode container,
            ContainerNode tooltipHolder,
            IBenefitsController benefitsController,
            IBenefitsTooltipController tooltipController,
            int optionNumber,
            int totalOptionsCount,
            bool hasUpgradeOption) {
            // The benefit list is passed as a lambda, so BuildBenefits(option) runs only when the
            // item calls it, not at creation.
            var optionItem = await _createOptionItemFunc(option, benefitsController, tooltipController, () => BuildBenefits(option), tooltipHolder, optionNumber, totalOptionsCount, _benefitsWithTitlePerOption, _iconsLimitPerOption);
            container.AddChild(optionItem.UiControl);
            // This link lets a click on any item reach the popup's AcceptOfferClicked. It is
            // removed again in Dispose.
            optionItem.AcceptOfferClicked += AcceptOffer;

            // The button state is set for every item. UpgradePrize is applied on top of it only
            // when some option qualified as an upgrade.
            optionItem.SetOptionButtonState(_assets.FreeButtonText, _assets.BuyButtonText, hasUpgradeOption);

            if (hasUpgradeOption) {
                optionItem.UpgradePrize(_assets.FreeButtonText, _assets.BuyButtonText);
            }

            return optionItem;
        }

        /// <summary>
        /// Re-raises an item's accept click with that item's option. With no subscribers nothing
        /// happens.
        /// </summary>
        private void AcceptOffer(Option<object> option) {
            AcceptOfferClicked?.Invoke(option);
        }
        
        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Each item is detached from AcceptOffer before it is disposed. The list is then
                // cleared, so later benefit or boost calls find no items.
                foreach (var t in _options) {
                    t.AcceptOfferClicked -= AcceptOffer;
                    t.Dispose();
                }
                _options.Clear();
            }

            base.Dispose(disposing);
        }


        #region State Machine
        /// <summary>
        /// Event names sent to the close button and disclaimer state machines.
        /// </summary>
        public static class States {
            public const string Up = "up";
            public const string Off = "off";
            public const string On = "on";
        }

        public void CloseBtn_Up() {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        public void Disclaimer_Off() {
            _disclaimer.StateMachine.SendEvent(States.Off);
        }

        /// <summary>
        /// Called by InitializeAsync after the disclaimer text is set.
        /// </summary>
        public void Disclaimer_On() {
            _disclaimer.StateMachine.SendEvent(States.On);
        }
        #endregion



        /// <summary>
        /// Binds the fields to scene nodes by id. The close placeholders are searched inside the
        /// close button and disclaimerText inside the disclaimer node, so those parent nodes must
        /// be bound first. The base initialisation runs last, after every field is set.
        /// </summary>
        protected override void InitializeComponents() {
            this._background = this._sceneObject.FindById<ContainerNode>((string)"Background");
            this._closeBtn = this._sceneObject.FindById<ButtonNode>((string)"CloseBtn");
            this._contentHolder1 = this._sceneObject.FindById<ContainerNode>((string)"contentHolder1");
            this._contentHolder2 = this._sceneObject.FindById<ContainerNode>((string)"contentHolder2");
            this._contentHolder3 = this._sceneObject.FindById<ContainerNode>((string)"contentHolder3");
            this._contentHolder4 = this._sceneObject.FindById<ContainerNode>((string)"contentHolder4");
            this._tooltipHolder4 = this._sceneObject.FindById<ContainerNode>((string)"tooltipHolder4");
            this._tooltipHolder3 = this._sceneObject.FindById<ContainerNode>((string)"tooltipHolder3");
            this._tooltipHolder2 = this._sceneObject.FindById<ContainerNode>((string)"tooltipHolder2");
            this._tooltipHolder1 = this._sceneObject.FindById<ContainerNode>((string)"tooltipHolder1");
            this._popup_bounds = this._sceneObject.FindById<ContainerNode>((string)"popup_bounds");
            this._disclaimer = this._sceneObject.FindById<ControlNode>((string)"disclaimer");
            this._oddsDisclosureHolder = this._sceneObject.FindById<ContainerNode>((string)"OddsDisclosureHolder");
            this._placeholder_close_up = ((AbstractNode)this._closeBtn).FindById<ContainerNode>((string)"placeholder_close_up");
            this._placeholder_close_down = ((AbstractNode)this._closeBtn).FindById<ContainerNode>((string)"placeholder_close_down");
            this._disclaimerText = ((AbstractNode)this._disclaimer).FindById<BitmapTextNode>((string)"disclaimerText");
            base.InitializeComponents();
        }
    }
}
