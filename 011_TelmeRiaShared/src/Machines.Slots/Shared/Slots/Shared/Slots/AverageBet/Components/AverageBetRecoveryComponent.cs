/*
 * While subscribed, listens for BetAndLinesChanged messages through the event aggregator. On each
 * message it asks the average bet controller to set the average bet if the recovery condition is
 * satisfied at that moment. Subscribe registers the listener after base setup, and Unsubscribe
 * removes it before base teardown.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using Slots.Common;

namespace TelmeRia.Shared.Slot.AverageBet
{
    /// <summary>
    /// Устанавливает Average Side Bet когда восстановилась игра.
    /// Триггер срабатывает на BetAndLinesChanged.
    /// </summary>
    public class AverageBetRecoveryComponent : SlotComponent, IListener<BetAndLinesChanged>
    {
        private readonly IAverageBetController _averageBetController;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICondition _recoveryCondition;

        public AverageBetRecoveryComponent(IAverageBetController averageBetController,
            IEventAggregator eventAggregator,
            ICondition recoveryCondition)
        {
            _averageBetController = averageBetController;
            _eventAggregator = eventAggregator;
            _recoveryCondition = recoveryCondition;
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

        public void Handle(BetAndLinesChanged message)
        {
            // The condition is checked on every message, so a bet change that arrives while it is
            // unsatisfied has no effect.
            if (_recoveryCondition.IsSatisfied())
            {
                _averageBetController.SetAverageBet();
            }
        }
    }
}
