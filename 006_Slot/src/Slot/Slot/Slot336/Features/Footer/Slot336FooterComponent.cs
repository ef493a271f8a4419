/*
 * Wires this slot's footer into the shared footer state handling. CreateFooter sets the global
 * footer type and builds a Slot336Footer, and the message handlers adjust the base behaviour.
 * While the current response still has re-spins, Stop and Accelerate put the footer into its busy
 * stop state instead of running the base handler. Start and Recovery run the base handler and then
 * empty the indicator, and End runs the base handler and then switches to busy stop.
 */
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot137.Footer;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot336.Features.Footer
{
    internal class Slot336FooterComponent :
        FooterWithGameStateMachine<Slot336Footer>
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        
        public Slot336FooterComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession,
            IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams, IConditionProvider conditionProvider,
            IResponseProvider<SpinResponse> responseProvider) : base(
            eventAggregator, controlFactory, faceliftFeatureChecker, gameSession,
            featuresChecker, skinableUnitKeeper, slotParams)
        {
            _responseProvider = responseProvider;
            _conditionProvider = conditionProvider;
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // Sets the shared slot parameters before the footer is constructed, so that value is
            // already in place when Slot336Footer is created.
            MachineEnvironment.SlotParams.FooterType = FooterType.Slot336WinTypeFooter;
            return
                PostConstructionFactory.Create(() => new Slot336Footer(IsAutoSpinsEnabled, _eventAggregator,
                    _faceliftFeatureChecker, _conditionProvider), footerScene);
        }

        public override void Handle(Stop message)
        {
            // Example: ReSpinCount 2 keeps the footer busy and skips the base Stop handling; only
            // a count of 0 or less lets it through.
            if (_responseProvider.Current.ReSpinCount > 0)
            {
                _footer.ToBusyStop();
                return;
            }

            base.Handle(message);
        }

        public override void Handle(Accelerate message)
        {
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
            // Placed after base.Handle so the indicator ends empty whatever the base handler set.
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
            // After the base End handling, the footer is forced back to busy stop.
            _footer.ToBusyStop();
        }
    }
}
