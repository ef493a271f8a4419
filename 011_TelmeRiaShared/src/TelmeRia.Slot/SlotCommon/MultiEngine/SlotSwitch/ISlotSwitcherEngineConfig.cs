/*
 * Maps each slot mode to its engine indexes, both as a dictionary and through a lookup method.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.MultiEngine.SlotSwitch;

public interface ISlotSwitcherEngineConfig
{
    IDictionary<int, IList<int>> SlotModeEngineIndexes { get; }

    IList<int> GetModeEngineIndexes(int mode);
}
