/*
 * Abstract base for one option row of a personal offer popup. PostInitialize must run first: it
 * stores the option, benefit controller, tooltip controller, benefit builder and layout numbers,
 * and subscribes to the tooltip click. The other methods read that state. AcceptOfferTrigger lets
 * subclasses raise AcceptOfferClicked with an option. The two Init…Widget methods rebuild the
 * benefit list, keep one benefit type each, and asynchronously create a widget controller inside
 * WidgetHolder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ZALVETIA.Common.Model.BenefitIcons;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.Model.BoostMode.Model;
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;
using JetBrains.Annotations;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Payments;
using Slots.Common.BaseGameSku;
using Slots.Common.MachinePurchase;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Templates.Components
{
    public abstract class PoOptionItemBaseUiControl : UiControl, IPoOptionItem
    {
        public event Action<Option<object>> AcceptOfferClicked;
        
        public Option<object> Option { get; private set; }
        public UiControl UiControl => this;
        
        /// <summary>
        /// Returns null here, so both widget init methods return at once unless a subclass
        /// overrides this with a real container.
        /// </summary>
        protected virtual ContainerNode WidgetHolder => null;
        [CanBeNull] protected ContainerNode TooltipHolder;
        protected IBenefitsController BenefitsController;
        protected IBenefitsTooltipController TooltipController;
        protected Func<IList<IBenefitIconState>> BuildBenefitsFunc;
        protected int OptionNumber;
        protected int TotalOptionsCount;
        protected int ShowIconsLimit;
        protected bool WithTitle;
        protected IDictionary<BoostType, Action> BoostButtonStates;

        protected PoOptionItemBaseUiControl(AbstractNode rootNode) : base(rootNode) { }
        
        public abstract void ShowRewardBenefits();
        public abstract void UpgradePrize(string FreeButtonText, string BuyButtonText);
        public abstract void SetOptionButtonState(string FreeButtonText, string BuyButtonText, bool hasUpgradeOption);
        public abstract void BoostBenefitUpdate(ZALVETIA.Common.UserInterface.BoostMode.Indicator.BoostIndicatorBaseUiControl uiControl, BoostType boostType);

        /// <summary>
        /// Must run before InitBenefitWidget, InitBaseGameSkuWidgets or a tooltip click, since all
        /// of them invoke BuildBenefitsFunc without a null check. A null benefitsController throws
        /// at the subscription below.
        /// </summary>
        public virtual void PostInitialize(
            Option<object> option,
            IBenefitsController benefitsController,
            IBenefitsTooltipController tooltipController,
            Func<IList<IBenefitIconState>> buildBenefitsFunc,
            ContainerNode tooltipHolder,
            int optionNumber, int totalOptionsCount, 
            int showIconsLimit, bool withTitle)
        {
            Option = option;
            BenefitsController = benefitsController;
            TooltipController = tooltipController;
            BuildBenefitsFunc = buildBenefitsFunc;
            TooltipHolder = tooltipHolder;
            OptionNumber = optionNumber;
            TotalOptionsCount = totalOptionsCount;
            ShowIconsLimit = showIconsLimit;
            WithTitle = withTitle;
            
            // Each call adds one handler. Calling PostInitialize twice on one instance would make
            // a single click run ShowBenefitsTooltip twice.
            BenefitsController.ShowTooltipClicked += ShowBenefitsTooltip;
        }
        
        protected void AcceptOfferTrigger(Option<object> option)
        {
            AcceptOfferClicked?.Invoke(option);
        }
        
        /// <summary>
        /// The benefit list is rebuilt on every click rather than cached. If TooltipController is
        /// null, the list is still built but nothing is shown.
        /// </summary>
        private void ShowBenefitsTooltip()
        {
            IList<IBenefitIconState> benefits = BuildBenefitsFunc.Invoke();
            TooltipController?.ShowTooltip(benefits, TooltipHolder);
        }
        
        public async void InitBenefitWidget(IMachineFeaturesBenefitWidgetFactory widgetFactory)
        {
            // The stray semicolon after the block is an empty statement with no effect.
            if (WidgetHolder == null || widgetFactory == null) 
            { 
                return; 
            };
            
            try
            {
                IList<IBenefitIconState> iconState = BuildBenefitsFunc.Invoke();
                // Example: if the builder returns three states and two are
                // MachineFeatureBenefitIconState, this yields a two-item list of their
                // BenefitInfo. The ?. turns a null builder result into a null list instead of an
                // exception.
                List<MachineFeatureBenefitInfoBase> featureBenefitInfoBases = iconState?.OfType<MachineFeatureBenefitIconState>()
                    .Select((t) =>
                    {
                        return t.BenefitInfo;
                    })
                    .ToList();
                     
                if (featureBenefitInfoBases.IsNullOrEmpty()) return;
                _benefitWidgetController = await widgetFactory.CreateWidgetControllerAsync(WidgetHolder, featureBenefitInfoBases);
                
                AddOwnership(_benefitWidgetController);
            }
            catch (OperationCanceledException) { }
        }
        
        private IMachineFeatureWidgetController _benefitWidgetController;
        
        public async void InitBaseGameSkuWidgets(IBaseGameSkuWidgetFactory widgetFactory)
        {
            if (WidgetHolder == null || widgetFactory == null) 
            { 
                return; 
            };
            
            try
            {
                IList<IBenefitIconState> iconState = BuildBenefitsFunc.Invoke();
                List<BaseGameSkuBenefitInfoBase> featureBenefitInfoBases = iconState?.OfType<BaseGameSkuBenefitIconState>()
                    .Select((t) =>
                    {
                        return t.BenefitInfo;
                    })
                    .ToList();
                     
                if (featureBenefitInfoBases.IsNullOrEmpty()) return;
                // CancellationToken.None means nothing here cancels the call. The catch only
                // covers cancellation raised inside the factory; other exceptions are not caught.
                _baseGameSkuWidgetController = await widgetFactory.CreateWidgetControllerAsync(WidgetHolder, featureBenefitInfoBases, CancellationToken.None);
                
                AddOwnership(_baseGameSkuWidgetController);
            }
            catch (OperationCanceledException) { }
        }
        
        private IBaseGameSkuWidgetController _baseGameSkuWidgetController;
    }
}
