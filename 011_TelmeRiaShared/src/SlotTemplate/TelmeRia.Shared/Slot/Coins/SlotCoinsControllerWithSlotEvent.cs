using TelmeRia.Shared.Slot.Events;
using Slots.Common;

namespace TelmeRia.Shared.Slot.Coins
{
    /// <summary>
    /// A slot coins controller that also tells the slot what it did: the total win shown goes out as SlotEvents.Win,
    /// the coins put on the balance as SlotEvents.UpdateUserBalance, so the slot's own listeners hear a feature's win
    /// as they hear a spin's (written from its name and Slot310BuilderModule's decorator registration).
    /// </summary>
    public class SlotCoinsControllerWithSlotEvent : ISlotCoinsController
    {
        private readonly ISlotCoinsController _decorated;
        private readonly IEventAggregator _eventAggregator;

        public SlotCoinsControllerWithSlotEvent(ISlotCoinsController decorated, IEventAggregator eventAggregator)
        {
            _decorated = decorated;
            _eventAggregator = eventAggregator;
        }

        public void UpdateTotalWin(double totalWin)
        {
            _decorated.UpdateTotalWin(totalWin);
            _eventAggregator.SendMessage(new SlotEvents.Win((long)totalWin));
        }

        public void UpdateBalance(double coins)
        {
            _decorated.UpdateBalance(coins);
            _eventAggregator.SendMessage(new SlotEvents.UpdateUserBalance((long)coins));
        }
    }
}
