using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot242.Sticky;
using TelmeRia.Slot.SlotCommon.Slot242;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot242.PigProcessors
{
    /// <summary>A red pig collects the prices of all the pigs stuck before it (as 287's black emerald).</summary>
    internal class Slot242RedPigProcessor : Slot242CollectingPigProcessor
    {
        public Slot242RedPigProcessor(Slot242Config slotConfig, IEventAggregator eventAggregator) : base(slotConfig, eventAggregator)
        {
        }

        protected override List<Slot242StickedIcon> GetCollectedIcons(List<Slot242StickedIcon> alreadyStickedIcons) => new List<Slot242StickedIcon>(alreadyStickedIcons);

        protected override void OnPigWinUpdate(double win) => OnRedPigWinUpdate(win);
    }
}
