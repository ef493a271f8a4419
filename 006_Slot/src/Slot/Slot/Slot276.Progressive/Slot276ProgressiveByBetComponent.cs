/*
 * While subscribed, listens for bet changes and has the by-bet controller redraw the progress
 * panels for the bet id the feature manager reports.
 */
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot276.Progressive
{
    public class Slot276ProgressiveByBetComponent : SlotComponent, IListener<BetChanged>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly GameFeatureManager _featureManager;
        private readonly Slot276ProgressiveByBetController _progressiveByBetController;

        public Slot276ProgressiveByBetComponent(IEventAggregator eventAggregator,
            GameFeatureManager featureManager,
            Slot276ProgressiveByBetController progressiveByBetController)
        {
            _eventAggregator = eventAggregator;
            _featureManager = featureManager;
            _progressiveByBetController = progressiveByBetController;
        }

        public override void Subscribe()
        {
            // Handle runs only between Subscribe and Unsubscribe. While unsubscribed, the panels
            // do not follow bet changes.
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
        }

        public void Handle(BetChanged message)
        {
            // The new bet id is read from the feature manager, not from the message.
            _progressiveByBetController.UpdateProgress(_featureManager.BetId);
        }
    }
}
