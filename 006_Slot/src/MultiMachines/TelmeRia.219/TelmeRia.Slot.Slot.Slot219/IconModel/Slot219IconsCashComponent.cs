/*
 * Cash icon component that also refreshes the cash icon values whenever the bet changes.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Slot.Events.BetEvents;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot219.IconModel
{
    internal class Slot219IconsCashComponent : Slot137IconsCashComponent, IListener<BetChanged>
    {
        public Slot219IconsCashComponent(
            ICashIconsController iconsValueProvider, 
            IList<int> moonStickyIconsIds, 
            params int[] staticEngineIndexes)
            : base(iconsValueProvider, moonStickyIconsIds, staticEngineIndexes)
        {
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Registers for BetChanged only after the base subscription is in place.
            MachineEnvironment.EventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            // Teardown runs in reverse order, removing this listener before the base unsubscribes.
            MachineEnvironment.EventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        public void Handle(BetChanged message)
        {
            // Recomputes the icons through the base UpdateIcons, since cash values can depend on
            // the bet.
            UpdateIcons();
        }
    }
}
