/*
 * Holds a max progress value and a map from int ids to jackpot type strings.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot268
{
    public interface ISlot268JackpotConfig
    {
        int MaxProgress { get; }
        IDictionary<int, string> JackpotTypeById { get; }
    }
}
