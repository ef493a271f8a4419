/*
 * Returns a mutable dictionary from an int key to mystery weights.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.FakeReels.MysteryIcon.Data;

namespace TelmeRia.Shared.Slot.FakeReels.MysteryIcon
{
    public interface IMysteryIconConfigProvider
    {
        Dictionary<int, MysteryWeights> GetConfig();
    }
}
