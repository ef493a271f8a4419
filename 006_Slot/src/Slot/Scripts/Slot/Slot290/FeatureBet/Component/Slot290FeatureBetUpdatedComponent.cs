/*
 * Keeps the feature-bet panel in step with the bet. On every BetChanged event it checks the
 * "IsActiveFeatureBet" condition and activates or deactivates the shared panel controller. Events
 * arrive only between Subscribe and Unsubscribe: the component registers with the aggregator after
 * the base subscription and removes itself before the base teardown.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Slot.Slot273.FeatureBet;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot290.FeatureBet.Component
{
    internal class Slot290FeatureBetUpdatedComponent : SlotComponent, IListener<BetChanged>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ICondition _featureBetActiveCondition;
        private readonly Slot273FeatureBetPanelController _indicatorController;

        public Slot290FeatureBetUpdatedComponent(IEventAggregator eventAggregator, IConditionProvider conditionProvider, Slot273FeatureBetPanelController indicatorController)
        {
            _eventAggregator = eventAggregator;
            _indicatorController = indicatorController;
            // The condition is resolved once here and re-evaluated on each event, so the panel
            // follows whatever the condition reports when the bet changes.
            _featureBetActiveCondition = conditionProvider.GetCondition<ICondition>("IsActiveFeatureBet");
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

        public void Handle(BetChanged message)
        {
            if (_featureBetActiveCondition.IsSatisfied())
            {
                _indicatorController.Activate();
            }
            else
            {
                _indicatorController.Deactivate();
            }
        }
    }
}
