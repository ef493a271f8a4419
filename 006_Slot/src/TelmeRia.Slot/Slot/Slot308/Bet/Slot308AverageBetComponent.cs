/*
 * Keeps the bet provider's average-bet flag in step with aggregator events: Enabled sets
 * IsOnAverageBet to true and Disabled sets it to false. Events are received only between Subscribe
 * and Unsubscribe.
 */
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot308.Bet
{
    class Slot308AverageBetComponent : SlotComponent, IListener<Slot308AverageBetEvents.Enabled>, IListener<Slot308AverageBetEvents.Disabled>
    {
        private readonly Slot308BetProvider _betProvider;
        private readonly IEventAggregator _eventAggregator;

        public Slot308AverageBetComponent(Slot308BetProvider betProvider, IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            _betProvider = betProvider;
        }
        
        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        public void Handle(Slot308AverageBetEvents.Enabled message)
        {
            _betProvider.IsOnAverageBet = true;
        }

        public void Handle(Slot308AverageBetEvents.Disabled message)
        {
            _betProvider.IsOnAverageBet = false;
        }
    }

    /// <summary>
    /// Empty marker messages; only the type decides which Handle overload runs.
    /// </summary>
    public class Slot308AverageBetEvents
    {
        public class Enabled { }

        public class Disabled { }
    }
}
