/*
 * Configuration mapping each mystery icon id to a list of replacement icon ids.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot340.FakeReels;

public interface ISlot340MysteryReplacementConfig
{
    Dictionary<int, List<int>> MysteryIconReplacementsMapping { get; set; }
}
