/*
 * Customizes the footer for this slot. It builds the footer type given as TFooter by reflection,
 * passing the base's settings plus the condition and spin-response providers. It also overrides
 * two free-spin handlers. On a count update it switches the footer into free-spin mode and
 * refreshes the balance from the session's coins. When free spins end it turns off the free-spin,
 * additional free-spins and upgrade-button free-spin modes and clears SkipIdle.
 */
using System;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot361.Footer;
using Newtonsoft.Json.Linq;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot390.Footer
{
    public class Slot390FooterWithGameStateMachineWithText<TFooter> : DefaultFooterWithGameStateMachineWithText<TFooter>
        where TFooter : SpinStopFooter
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot390FooterWithGameStateMachineWithText(IEventAggregator eventAggregator,
            IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController, IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession,
            IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams,
            IConditionProvider conditionProvider, IResponseProvider<SpinResponse> responseProvider, 
            string winBoxText = "Good  Luck  !", string noWinBoxText = "")
        : base (eventAggregator, footerFreeSpinsTotalWinController, controlFactory, faceliftFeatureChecker, gameSession,
            featuresChecker, skinableUnitKeeper, slotParams, winBoxText, noWinBoxText)
        {
            _conditionProvider = conditionProvider;
            _responseProvider = responseProvider;
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // Each time a footer is created, the shared slot parameters' footer type is set to
            // free-spin mode before the footer is built.
            MachineEnvironment.SlotParams.FooterType = FooterType.FreeSpinMode;
            // Activator picks a TFooter constructor that matches these argument values in this
            // order, and throws at runtime if TFooter has none; the created footer is passed
            // through PostConstructionFactory together with the footer scene.
            return PostConstructionFactory.Create<TFooter, ISlotFooter>(() => (TFooter)Activator.CreateInstance(
                typeof(TFooter), IsAutoSpinsEnabled, _footerFreeSpinsTotalWinController, _eventAggregator,
                _faceliftFeatureChecker, _winBoxText, _noWinBoxText, _conditionProvider, _responseProvider), footerScene);
        }

        /// <summary>
        /// Replaces the base handler instead of extending it, because base.Handle is never called.
        /// </summary>
        public override void Handle(UpdateCount message)
        {
            _footer.SetFreeSpinMode(true);
            _footer.SetBalance(_gameSession.CurrentCoins);
        }

        /// <summary>
        /// Also replaces the base handler; all three modes are switched off and idle skipping is
        /// re-enabled by clearing SkipIdle.
        /// </summary>
        public override void Handle(Ended message)
        {
            _footer.SetFreeSpinMode(false);
            _footer.SetAdditionalFreeSpinsMode(false);
            _footer.SetUpgradeButtonFreeSpinMode(false);
            SkipIdle = false;
        }
    }
}
