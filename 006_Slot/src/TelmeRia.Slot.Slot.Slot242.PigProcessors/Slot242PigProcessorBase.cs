/*
 * Base class for the slot 242 pig processors. It holds the slot config and an event aggregator.
 * Each subclass builds one interval action through GetPigAnimation from the icons just stuck and
 * the ones stuck before, and uses the protected helpers here to pick out bank pig icons and send
 * event messages. The helpers take wins as double: the copper and red pig events cast them to
 * long, while the re-spin update event gets the double as is.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot242.Sticky;
using TelmeRia.Slot.SlotCommon.Slot242;
using TelmeRia.Slot.SlotCommon.Slot242.Slot242Events;
using Monosyne.Actions.Interval;
using Slots.Common;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Slot.Slot.Slot242.PigProcessors
{
    /// <summary>
    /// A pig processor of slot 242 (made by Slot242PigProcessorController from the config and the event aggregator):
    /// the events its animations send as the pigs' prices and the re-spins' win change, as 287's bank processors.
    /// </summary>
    internal abstract class Slot242PigProcessorBase : ISlot242PigProcessor
    {
        private readonly IEventAggregator _eventAggregator;

        protected Slot242Config SlotConfig { get; }

        protected Slot242PigProcessorBase(Slot242Config slotConfig, IEventAggregator eventAggregator)
        {
            SlotConfig = slotConfig;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Because alreadyStickedIcons is passed by ref, an override may put a different list in
        /// the caller's variable, not only change its contents.
        /// </summary>
        public abstract AbstractIntervalAction GetPigAnimation(ref List<Slot242StickedIcon> alreadyStickedIcons, List<Slot242StickedIcon> icons);

        /// <summary>
        /// Keeps, in input order, each icon whose drawable index is in the first item of the
        /// config's BankPigIcons tuple. The result is a new list, so an input with no match gives
        /// an empty list.
        /// </summary>
        protected List<Slot242StickedIcon> GetBankPigIcons(IEnumerable<Slot242StickedIcon> icons) =>
            icons.Where(i => SlotConfig.Respins.BankPigIcons.Item1.Contains(i.Icon.DrawableIndex)).ToList();

        protected void OnPigPriceUpdate() => _eventAggregator.SendMessage(new OnPigPriceUpdate());

        /// <summary>
        /// The cast to long drops the fraction toward zero, so a win of 12.9 is sent as 12. The red
        /// pig helper below does the same.
        /// </summary>
        protected void OnCopperPigWinUpdate(double win) => _eventAggregator.SendMessage(new OnCopperPigWinUpdate((long)win));

        protected void OnRedPigWinUpdate(double win) => _eventAggregator.SendMessage(new OnRedPigWinUpdate((long)win));

        protected void OnRespinWinUpdate(double win) => _eventAggregator.SendMessage(new RespinEvents.Update(win));

        protected void OnRespinRetrigger() => _eventAggregator.SendMessage(new OnRespinRetrigger());
    }
}
