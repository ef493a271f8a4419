using System.Collections.Generic;
using TelmeRia.Slot.LinearWheel;
using TelmeRia.Slot.Slot.Slot134.Scatter;
using TelmeRia.Core;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot148
{
    /// <summary>Slot 148's wheel of fortune: slot 134's, with slot 148's parameters, started by the given minigames.</summary>
    internal class Slot148WheelOfFortuneBonus : Slot134WheelOfFortuneBonus
    {
        public Slot148WheelOfFortuneBonus(IEventAggregator eventAggregator, IWheelOfFortuneParameters parameters, IEnumerable<int> minigames)
            : base(eventAggregator, parameters)
        {
            WithIds(minigames);
        }
    }
}
