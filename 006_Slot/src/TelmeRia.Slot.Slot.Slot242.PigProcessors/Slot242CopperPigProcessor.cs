using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot242.Sticky;
using TelmeRia.Slot.SlotCommon.Slot242;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot242.PigProcessors
{
    /// <summary>A copper pig collects the prices of the bank pigs stuck before it (as 287's green emerald).</summary>
    internal class Slot242CopperPigProcessor : Slot242CollectingPigProcessor
    {
        public Slot242CopperPigProcessor(Slot242Config slotConfig, IEventAggregator eventAggregator) : base(slotConfig, eventAggregator)
        {
        }

        protected override List<Slot242StickedIcon> GetCollectedIcons(List<Slot242StickedIcon> alreadyStickedIcons) => GetBankPigIcons(alreadyStickedIcons);

        protected override void OnPigWinUpdate(double win) => OnCopperPigWinUpdate(win);
    }
}
