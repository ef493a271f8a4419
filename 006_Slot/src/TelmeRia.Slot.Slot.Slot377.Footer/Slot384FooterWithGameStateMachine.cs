/*
 * Footer state machine that builds a free-spin footer of the generic type TFooter. CreateFooter
 * switches the global footer type to FSFooter, then constructs TFooter by reflection and hands it
 * to PostConstructionFactory together with the footer scene.
 */
using System;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot361.Footer;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;
using Slots.Common.SlotUi.Footer;

namespace TelmeRia.Slot.Slot.Slot377.Footer
{
    internal class Slot384FooterWithGameStateMachine<TFooter> : DefaultFooterWithGameStateMachineWithText<TFooter> where TFooter : SpinStopFooter
    {
        /// <summary>
        /// The condition provider is kept only so it can be passed to the footer constructor; the
        /// two box texts go to the base class.
        /// </summary>
        public Slot384FooterWithGameStateMachine(IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController, IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams, IConditionProvider conditionProvider, string winBoxText = "Good  Luck  !", string noWinBoxText = "") : base(eventAggregator, footerFreeSpinsTotalWinController, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams, winBoxText, noWinBoxText)
        {
            this._conditionProvider = conditionProvider;
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // Set on the shared slot params before the footer is built.
            MachineEnvironment.SlotParams.FooterType = FooterType.FSFooter;
            // Activator looks for a public constructor that matches these seven arguments in this
            // order. TFooter must take the auto-spin flag, the total-win controller, the event
            // aggregator, the facelift checker, the condition provider and the two texts, or the
            // call throws at runtime.
            return PostConstructionFactory.Create<TFooter, ISlotFooter>(() => (TFooter)((object)Activator.CreateInstance(typeof(TFooter), new object[]
            {
                this.IsAutoSpinsEnabled,
                this._footerFreeSpinsTotalWinController,
                this._eventAggregator,
                this._faceliftFeatureChecker,
                this._conditionProvider,
                _winBoxText,
                _noWinBoxText
            })), footerScene);
        }

        private readonly IConditionProvider _conditionProvider;
    }
}
