using Slots.Common;
using TelmeRia.Slot.Slot.Slot94;

namespace TelmeRia.Slot.Slot.Slot116
{
    /// <summary>Machine 116's dancer of the free spins: slot 94's.</summary>
    public class Slot116FreeSpinDancersComponent : Slot94FreeSpinsDancersComponent
    {
        public Slot116FreeSpinDancersComponent(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }
    }
}
