using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot242.Sticky;
using TelmeRia.Slot.Slot.Slot287.Config;
using TelmeRia.Slot.SlotCommon.Slot242.Slot242Events;
using Monosyne.Actions.Interval;
using Slots.Common;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Slot.Slot.Slot287.Banks
{
    /// <summary>
    /// The animation of one kind of slot 287's respins icons as they stick, given the icons already stuck; tells the
    /// slot what the animation does: a price changes (its sound), a black emerald's win goes to its pot and to the
    /// respins win, a plus spin icon gives one more respin.
    /// </summary>
    internal abstract class Slot287BaseBankProcessor : ISlot287BankProcessor
    {
        private readonly IEventAggregator _eventAggregator;

        protected Slot287Config SlotConfig { get; }

        protected Slot287BaseBankProcessor(Slot287Config slotConfig, IEventAggregator eventAggregator)
        {
            SlotConfig = slotConfig;
            _eventAggregator = eventAggregator;
        }

        public abstract AbstractIntervalAction GetBankIconAnimation(
            ref List<Slot242StickedIcon> alreadyStickedIcons,
            List<Slot242StickedIcon> icons);

        protected void OnBankPriceUpdate()
        {
            _eventAggregator.SendMessage(new OnPigPriceUpdate());
        }

        protected void OnBlackIconWinUpdate(double win)
        {
            _eventAggregator.SendMessage(new OnRedPigWinUpdate((long)win));
        }

        protected void OnRespinWinUpdate(double win)
        {
            _eventAggregator.SendMessage(new RespinEvents.Update(win));
        }

        protected void OnRespinRetrigger()
        {
            _eventAggregator.SendMessage(new OnRespinRetrigger());
        }
    }
}
