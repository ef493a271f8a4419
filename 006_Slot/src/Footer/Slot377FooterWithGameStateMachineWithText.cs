/*
 * Game-state-machine footer wrapper for this slot that creates the concrete footer, of type
 * TFooter, through reflection. It stores the condition and fast-spin providers. When the base asks
 * for a footer, it marks the slot parameters as using the spin-stop-with-text footer type. It then
 * builds TFooter from a fixed argument list and passes the result through PostConstructionFactory
 * together with the footer scene.
 */
using System;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot361.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot377.Footer
{
    /// <summary>
    /// TFooter needs a public constructor whose parameters match, in order, the eight arguments
    /// built in CreateFooter, like the one Slot377Footer declares; otherwise
    /// Activator.CreateInstance throws MissingMethodException at run time.
    /// </summary>
    internal class Slot377FooterWithGameStateMachineWithText<TFooter> : DefaultFooterWithGameStateMachineWithText<TFooter>
        where TFooter : SpinStopFooter
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;
        
        /// <summary>
        /// The win-box text defaults to "Good  Luck  !" and the no-win text to empty; both go to
        /// the base constructor and come back as the base fields used in CreateFooter.
        /// </summary>
        public Slot377FooterWithGameStateMachineWithText(IConditionProvider conditionProvider, IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController,
            IEventAggregator eventAggregator, IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession, IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams, ISlotFastSpinConditionProvider fastSpinConditionProvider,
            string winBoxText = "Good  Luck  !", string noWinBoxText = "") : base(eventAggregator,
            footerFreeSpinsTotalWinController, controlFactory, faceliftFeatureChecker,
            gameSession, featuresChecker, skinableUnitKeeper, slotParams, winBoxText, noWinBoxText)
        {
            _conditionProvider = conditionProvider;
            _fastSpinConditionProvider = fastSpinConditionProvider;
        }
        
        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // Written to the shared slot parameters before the footer is built, so anything
            // reading FooterType afterwards sees the text variant.
            MachineEnvironment.SlotParams.FooterType = FooterType.SpinStopWithText;
            
            // The delegate casts the created object to TFooter; the controller, checker and text
            // values come from base-class fields filled by the base constructor.
            return PostConstructionFactory.Create<TFooter, ISlotFooter>(
                () => (TFooter)Activator.CreateInstance(typeof(TFooter),
                    new object[]
                    {
                        IsAutoSpinsEnabled, _conditionProvider, _footerFreeSpinsTotalWinController,
                        _eventAggregator, _faceliftFeatureChecker, _winBoxText, _noWinBoxText, _fastSpinConditionProvider
                    }), footerScene);   
        }
    }
}
