/*
 * Standard game-state-machine footer extended to carry an IConditionProvider into the footer it
 * builds. CreateFooter first sets the machine's footer type to SpinStop, then creates TFooter by
 * reflection with a fixed argument list ending in the condition provider. PostConstructionFactory
 * then binds the new footer to the footer scene.
 */
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Slot.Slot361.Footer;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Factory;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Screen;
using Slots.Common.SlotUi;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;
using System;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.Common;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot401.Footer
{
    public class Slot401DefaultFooterWithGameStateMachineWithText<TFooter> 
        : DefaultFooterWithGameStateMachineWithText<TFooter> where TFooter : SpinStopFooter
    {
        private readonly IConditionProvider _conditionProvider;
        
        public Slot401DefaultFooterWithGameStateMachineWithText(IEventAggregator eventAggregator,
            IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController, IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, 
            IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams, 
            IConditionProvider conditionProvider,
            string winBoxText = "Good  Luck  !", string noWinBoxText = "") 
            : base(eventAggregator, footerFreeSpinsTotalWinController, controlFactory, faceliftFeatureChecker, gameSession, 
                featuresChecker, skinableUnitKeeper, slotParams, winBoxText, noWinBoxText)
        {
            _conditionProvider = conditionProvider;
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // Set before the footer is constructed, as a shared machine setting rather than on
            // this instance.
            MachineEnvironment.SlotParams.FooterType = FooterType.SpinStop;
            // Activator.CreateInstance looks for a TFooter constructor matching these seven
            // arguments in this order, which is the constructor shape of
            // Slot401DefaultFooterWithTotalWinWithoutLinesWithText. A TFooter without such a
            // constructor fails at runtime, not at compile time.
            return (SpinStopFooter) PostConstructionFactory.Create<TFooter, ISlotFooter>(() => 
                (TFooter) Activator.CreateInstance(typeof(TFooter), IsAutoSpinsEnabled, _footerFreeSpinsTotalWinController, 
                    _eventAggregator, _faceliftFeatureChecker, _winBoxText, _noWinBoxText, _conditionProvider)
                , footerScene);
        }
    }
}
