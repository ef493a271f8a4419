/*
 * Footer state machine that swaps in the Slot400 footer and keeps it in busy-stop while re-spins
 * remain. Stop and Accelerate are swallowed when the current response has ReSpinCount above zero;
 * otherwise they go to the base handling. Start and Recovery clear the footer indicator after the
 * base handling, and End forces busy-stop after it.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot361.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot400.Footer
{
    public class Slot400FooterWithGameStateMachineWithText<TFooter> : DefaultFooterWithGameStateMachineWithText<TFooter>
        where TFooter : SpinStopFooter
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot400FooterWithGameStateMachineWithText(
            IEventAggregator eventAggregator,
            IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams,
            IResponseProvider<SpinResponse> responseProvider,
            IConditionProvider conditionProvider,
            string winBoxText = "Good  Luck  !",
            string noWinBoxText = ""
        ) : base(eventAggregator, footerFreeSpinsTotalWinController, controlFactory, faceliftFeatureChecker,
            gameSession, featuresChecker, skinableUnitKeeper, slotParams, winBoxText, noWinBoxText)
        {
            _responseProvider = responseProvider;
            _conditionProvider = conditionProvider;
        }

        protected override SpinStopFooter CreateFooter(LoadContext context,
            global::Slots.Common.SlotUi.Footer.ISlotFooter footerScene)
        {
            // Sets the footer type on the shared machine parameters before the footer is built,
            // which affects anything else that reads it.
            MachineEnvironment.SlotParams.FooterType = FooterType.Regular;


            // The footer is built through PostConstructionFactory with the auto-spin flag, the
            // free-spin total win controller and the box texts passed to this class.
            return PostConstructionFactory.Create(() =>
                new Slot400FooterWithTotalWinWithoutLines(IsAutoSpinsEnabled, _eventAggregator,
                    _faceliftFeatureChecker, _footerFreeSpinsTotalWinController, _conditionProvider, _winBoxText,
                    _noWinBoxText), footerScene);
        }

        public override void Handle(Stop message)
        {
            // While re-spins remain, a stop request only keeps the footer in busy-stop, and base
            // handling is skipped entirely.
            if (_responseProvider.Current.ReSpinCount > 0)
            {
                _footer.ToBusyStop();
                return;
            }

            base.Handle(message);
        }

        public override void Handle(Accelerate message)
        {
            // The same rule as Stop: acceleration is ignored while re-spins remain.
            if (_responseProvider.Current.ReSpinCount > 0)
            {
                _footer.ToBusyStop();
                return;
            }

            base.Handle(message);
        }

        public override void Handle(Recovery message)
        {
            base.Handle(message);
            // Runs after the base handling, so the indicator ends up empty whatever the base set.
            _footer.SlotFooter.Indicator_Empty();
        }

        public override void Handle(Start message)
        {
            base.Handle(message);
            _footer.SlotFooter.Indicator_Empty();
        }

        public override void Handle(End message)
        {
            base.Handle(message);
            // Applied after the base handling, so the footer ends in busy-stop whatever state the
            // base left it in.
            _footer.ToBusyStop();
        }
    }
}
