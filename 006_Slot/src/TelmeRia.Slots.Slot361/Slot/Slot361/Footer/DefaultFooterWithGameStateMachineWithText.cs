/*
 * Footer state machine that builds a footer of the generic type TFooter and passes it the win and
 * no-win box texts. The footer is built by reflection, and the footer type in the slot parameters
 * is set to Jackpot first. The End free-spin message is handled by an empty override.
 */
using System;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot361.Footer
{
    /// <summary>
    /// TFooter must have a public constructor taking (auto-spins flag, total-win controller, event
    /// aggregator, facelift checker, win text, no-win text) in that order. Otherwise
    /// Activator.CreateInstance throws at runtime.
    /// </summary>
    public class DefaultFooterWithGameStateMachineWithText<TFooter> : FooterWithGameStateMachine
        where TFooter : SpinStopFooter
    {
        protected readonly IFooterFreeSpinsTotalWinController _footerFreeSpinsTotalWinController;
        protected string _winBoxText;
        protected string _noWinBoxText;

        public DefaultFooterWithGameStateMachineWithText(
            IEventAggregator eventAggregator,
            IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams,
            string winBoxText = "Good  Luck  !",
            string noWinBoxText = "")
            : base(
                   eventAggregator,
                   controlFactory,
                   faceliftFeatureChecker,
                   gameSession,
                   featuresChecker,
                   skinableUnitKeeper,
                   slotParams)
        {
            _footerFreeSpinsTotalWinController = footerFreeSpinsTotalWinController;
            _winBoxText = winBoxText;
            _noWinBoxText = noWinBoxText;
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // This sets a shared slot parameter as a side effect each time a footer is created.
            MachineEnvironment.SlotParams.FooterType = FooterType.Jackpot;
            return
                PostConstructionFactory.Create<TFooter, ISlotFooter>(
                 () => (TFooter) Activator.CreateInstance(typeof(TFooter), IsAutoSpinsEnabled, 
                                                          _footerFreeSpinsTotalWinController, 
                                                          _eventAggregator, _faceliftFeatureChecker, 
                                                          _winBoxText, _noWinBoxText),
                 footerScene);
        }

        /// <summary>
        /// Replaces the base handling of End with no action, so an End message does nothing in this
        /// footer.
        /// </summary>
        public override void Handle(End message)
        {
        }
    }
}
