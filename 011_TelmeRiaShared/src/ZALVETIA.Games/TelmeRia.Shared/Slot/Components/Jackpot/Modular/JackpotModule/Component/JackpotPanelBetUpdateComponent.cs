/*
 * Refreshes the jackpot panel whenever the bet changes. It listens for BetChanged on the event
 * aggregator and calls the panel controller's Update. Listening starts only after Subscribe and
 * stops at Unsubscribe.
 */
using Slots.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Controller;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Component
{
    public class JackpotPanelBetUpdateComponent : SlotComponent, IListener<BetChanged>
    {
        private readonly IJackpotPanelController _jackpotPanelController;
        private readonly IEventAggregator _eventAggregator;

        public JackpotPanelBetUpdateComponent(IJackpotPanelController jackpotPanelController, 
            IEventAggregator eventAggregator)
        {
            _jackpotPanelController = jackpotPanelController;
            _eventAggregator = eventAggregator;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Added after the base subscription and removed in Unsubscribe before the base call,
            // so the two steps unwind in reverse order.
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        public void Handle(BetChanged message)
        {
            _jackpotPanelController.Update();
        }
    }
}
