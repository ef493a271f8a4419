/*
 * Listens for BetChanged while subscribed and refreshes the average-bet indicator on each change.
 */
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot277.AverageBet
{
    public class Slot277AverageBetIndicatorUpdateComponent : SlotComponent, IListener<BetChanged>
    {
        #region Fields

        private readonly IEventAggregator _eventAggregator;
        private readonly Slot277AverageBetIndicatorController _averageBetIndicatorController;

        #endregion

        #region Constructor

        public Slot277AverageBetIndicatorUpdateComponent(IEventAggregator eventAggregator,
                                                         Slot277AverageBetIndicatorController averageBetIndicatorController)
        {
            _eventAggregator = eventAggregator;
            _averageBetIndicatorController = averageBetIndicatorController;
        }

        #endregion

        #region Public Methods

        public override void Subscribe()
        {
            base.Subscribe();

            // Registered after the base subscription and removed before the base unsubscription,
            // so the two orders mirror each other.
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);

            base.Unsubscribe();
        }

        public void Handle(BetChanged message)
        {
            // The sound is requested before the update because its check compares the condition
            // with IsIndicatorEnabled, which UpdateIndicator then changes. Reversing the two calls
            // would mean the off-to-on check never passes.
            _averageBetIndicatorController.PlayUpdateIndicatorSound();
            _averageBetIndicatorController.UpdateIndicator();
        }

        #endregion
    }
}
