/*
 * Creates and drives the Slot408 footer for the game-state-machine footer base. CreateFooter
 * switches the shared slot params to the FastSpinWithUpgrade footer type and then builds TFooter
 * by reflection inside PostConstructionFactory. The free-spin handlers then steer that footer:
 * count updates put it in free-spin mode and refresh the balance. The end of free spins clears
 * every free-spin mode and SkipIdle. Popup-closed messages get an empty handler.
 */
using System;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot361.Footer;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot408.Footer
{
    public class Slot408FooterWithGameStateMachineWithText<TFooter> : DefaultFooterWithGameStateMachineWithText<TFooter>
        where TFooter : SpinStopFooter
    {
        private readonly IConditionProvider _conditionProvider;

        public Slot408FooterWithGameStateMachineWithText(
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
            string noWinBoxText = ""
        ) : base(eventAggregator,
            footerFreeSpinsTotalWinController,
            controlFactory,
            faceliftFeatureChecker,
            gameSession,
            featuresChecker,
            skinableUnitKeeper,
            slotParams,
            winBoxText,
            noWinBoxText
        )
        {
            _conditionProvider = conditionProvider;
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // Written to the shared MachineEnvironment.SlotParams before the footer exists, so
            // anything that reads FooterType afterwards, including code run during construction,
            // sees FastSpinWithUpgrade.
            MachineEnvironment.SlotParams.FooterType = FooterType.FastSpinWithUpgrade;

            // Activator.CreateInstance picks a constructor by these seven arguments in this order.
            // Slot408Footer takes bool, total-win controller, event aggregator, facelift checker,
            // two texts and the condition provider. A TFooter without such a constructor fails at
            // run time with MissingMethodException.
            return PostConstructionFactory.Create(() => (TFooter) Activator.CreateInstance(typeof(TFooter),
                IsAutoSpinsEnabled,
                _footerFreeSpinsTotalWinController,
                _eventAggregator,
                _faceliftFeatureChecker,
                _winBoxText,
                _noWinBoxText,
                _conditionProvider
            ), footerScene);
        }

        public override void Handle(SlotEvents.PopupIsClosed message)
        {
        }

        public override void Handle(UpdateCount message)
        {
            _footer.SetFreeSpinMode(true);
            _footer.SetBalance(_gameSession.CurrentCoins);
        }

        public override void Handle(Ended message)
        {
            _footer.SetFreeSpinMode(false);
            _footer.SetAdditionalFreeSpinsMode(false);
            _footer.SetUpgradeButtonFreeSpinMode(false);
            SkipIdle = false;
        }
    }
}
