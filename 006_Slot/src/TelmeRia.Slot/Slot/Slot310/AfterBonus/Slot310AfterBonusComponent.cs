using TelmeRia.Shared.Slot.Components.Bonus.AfterBonus;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot310.AfterBonus
{
    /// <summary>
    /// 310's bonus games (the map's wheel and pick prizes) end in the slot: the coins a finished bonus won go to the
    /// spin's win as AfterBonusEvent.Win, which DefaultTotalWinAfterBonusComponent adds to the footer's win (or the
    /// free spins' total). Written from the builder and module, which add it beside the default after-bonus
    /// components; that it reads the win of SlotEvents.BonusFinished is a guess.
    /// </summary>
    public class Slot310AfterBonusComponent : ListenerSlotComponent, IListener<SlotEvents.BonusFinished>
    {
        private readonly IEventAggregator _eventAggregator;

        public Slot310AfterBonusComponent(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void Handle(SlotEvents.BonusFinished message)
        {
            if (message != null && message.WinAmount > 0)
            {
                _eventAggregator.SendMessage(new AfterBonusEvent.Win(message.WinAmount));
            }
        }
    }
}
