using System.Collections.Generic;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot245
{
    /// <summary>
    /// The multipliers a jackpot prize can be won with (each jackpot is shown once per multiplier).
    /// </summary>
    public interface ISlot245JackpotMultiplierDataProvider
    {
        IList<MultiplierItem> JackpotPrizeMultipliers { get; }
    }
}
