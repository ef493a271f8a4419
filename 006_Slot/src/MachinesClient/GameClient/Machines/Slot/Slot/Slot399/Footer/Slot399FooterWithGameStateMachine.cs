/*
 * A footer component for slot 399 that builds a footer of type `TFooter` by reflection. It marks
 * the slot's footer as complex, then creates `TFooter` through `PostConstructionFactory` with the
 * stored controller, aggregator, checker, condition provider and win-box texts. The constructor
 * argument list matches `Slot399Footer`, so any `TFooter` needs a constructor with the same
 * parameter order.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Footer;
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
using FooterType = TelmeRia.Slot.SlotCommon.FooterType;

namespace TelmeRia.Slot.Slot.Slot399.Footer {
    public class Slot399FooterWithGameStateMachine<TFooter> : DefaultFooterWithGameStateMachineWithText<TFooter>
        where TFooter : SpinStopFooter {
        /// <summary>
        /// Stored only so it can be passed to the footer created in `CreateFooter`.
        /// </summary>
        private readonly IConditionProvider _conditionProvider;

        public Slot399FooterWithGameStateMachine(
            IEventAggregator eventAggregator,
            IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams,
            IConditionProvider conditionProvider,
            string winBoxText = "Good  Luck  !",
            string noWinBoxText = "") :
            base(eventAggregator, footerFreeSpinsTotalWinController, controlFactory, faceliftFeatureChecker, gameSession,
                featuresChecker, skinableUnitKeeper, slotParams, winBoxText, noWinBoxText) {
            _conditionProvider = conditionProvider;
        }
        
        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene) {
            // This sets shared slot parameters as a side effect, before the footer exists.
            MachineEnvironment.SlotParams.FooterType = FooterType.Complex;
            // `Activator.CreateInstance` picks the constructor from the runtime types of these
            // seven arguments. A `TFooter` without a matching constructor fails at runtime with a
            // missing-method error, not at compile time.
            return PostConstructionFactory.Create<TFooter, ISlotFooter>(() =>
                (TFooter) System.Activator.CreateInstance(typeof(TFooter), IsAutoSpinsEnabled,
                    _footerFreeSpinsTotalWinController, _eventAggregator, _faceliftFeatureChecker, _conditionProvider,
                    _winBoxText, _noWinBoxText), footerScene);
        }
    }
}
