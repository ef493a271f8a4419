/*
 * Configuration holding the frenzy fake reels as nested lists of icon ids.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.FakeReels;

public interface IFrenzyFakeReelsConfig
{
    List<List<int>> FakeReels { get; set; }
}
