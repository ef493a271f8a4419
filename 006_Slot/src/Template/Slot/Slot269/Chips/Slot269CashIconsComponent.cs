/*
 * Cash icon component for the regular engine only. It hands the base class the configured cash
 * icon ids and a single engine index, listens for bet-feature selection and bet changes and
 * refreshes icons on each, and gives every icon a price of 1.
 */
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Slot.Events;
using Slots.Common;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot221;
using TelmeRia.Slot.Slot.Slot269.Config;
using System.Linq;
using BetEvents = TelmeRia.Slot.Events.BetEvents;

namespace TelmeRia.Slot.Slot.Slot269.Chips
{
    internal class Slot269CashIconsComponent : Slot137IconsCashComponent, IListener<Slot221Events.BetFeatureSelected>, IListener<BetEvents.BetChanged>
    {
        private readonly IEventAggregator _aggregator;

        public Slot269CashIconsComponent(
            ICashIconsController cashIconsController,
            IEventAggregator aggregator,
            ICashIconConfig cashConfig,
            ISlot269EngineConfig engineConfig) : base(cashIconsController, cashConfig.CashIconIds.ToArray(), new[] { engineConfig.RegularEngineIndex })
        {
            _aggregator = aggregator;
        }
        
        public override void Subscribe()
        {
            base.Subscribe();
            // The listener is added after base subscription and removed before base
            // unsubscription, so the two steps run in reverse order.
            _aggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _aggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        protected override double GetIconPrice(int iconId)
        {
            // Returns 1 for every iconId.
            return 1;
        }

        public void Handle(Slot221Events.BetFeatureSelected message)
        {
            UpdateIcons();
        }

        public void Handle(BetEvents.BetChanged message)
        {
            UpdateIcons();
        }
    }
}
