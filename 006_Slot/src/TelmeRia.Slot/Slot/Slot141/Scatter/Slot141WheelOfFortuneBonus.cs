using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot134.Scatter;
using TelmeRia.Core;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot141
{
    /// <summary>Slot 141's wheel of fortune: slot 134's, started by the given minigames.</summary>
    internal class Slot141WheelOfFortuneBonus : Slot134WheelOfFortuneBonus
    {
        public Slot141WheelOfFortuneBonus(IEventAggregator eventAggregator, Slot141Config slotConfig, IEnumerable<int> minigames)
            : base(eventAggregator, slotConfig)
        {
            WithIds(minigames);
        }
    }
}
