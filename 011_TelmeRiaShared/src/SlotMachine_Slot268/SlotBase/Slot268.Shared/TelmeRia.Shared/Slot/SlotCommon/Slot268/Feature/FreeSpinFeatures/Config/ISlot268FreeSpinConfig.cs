/*
 * Extends the walking wild config with a mutable dictionary from an int id to a scatter game fake
 * reel item.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot268.FakeReels;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot268
{
    public interface ISlot268FreeSpinConfig : ISlot268WalkingWildConfig
    {
        Dictionary<int, Slot268ScatterGameFakeReelItem> ScatterGameFakeReelItemById { get; }
    }
}
