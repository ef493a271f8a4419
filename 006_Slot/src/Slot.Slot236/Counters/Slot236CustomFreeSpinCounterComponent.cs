using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Shared.Slot.Counters;
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot236
{
    /// <summary>
    /// The slot's own free spins counter (the one the scatter bonus fills): counts the free spins down, and hides itself
    /// and the wilds counter when the free spins end.
    /// </summary>
    internal class Slot236CustomFreeSpinCounterComponent : ListenerSlotComponent, IListener<UpdateCount>, IListener<End>
    {
        private readonly ICounter _freeSpinsCounter;
        private readonly ICounter _wildsCounter;

        public Slot236CustomFreeSpinCounterComponent(ICounter freeSpinsCounter, ICounter wildsCounter)
        {
            _freeSpinsCounter = freeSpinsCounter;
            _wildsCounter = wildsCounter;
        }

        public void Handle(UpdateCount message)
        {
            _freeSpinsCounter.Show();
            _freeSpinsCounter.SetCount(message.CurrentFreeSpins);
        }

        public void Handle(End message)
        {
            _freeSpinsCounter.Hide();
            _wildsCounter.Hide();
        }
    }
}
