/*
 * Settings for the Slot283 fake reels: the strips to show, the diamond icon id for each reel
 * index, and the icon id used for an emptied diamond cell.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot283.FakeReels;

public class Slot283FakeReelsConfig
{
    /// <summary>
    /// Has no default, so it stays null until it is set.
    /// </summary>
    public List<List<int>> SpinedReels { get; set; }

    public IDictionary<int, int> DiamondsByReels { get; set; } = new Dictionary<int, int>
                                                                 {
                                                                     { 0, 18 },
                                                                     { 1, 17 },
                                                                     { 2, 16 },
                                                                     { 3, 15 },
                                                                     { 4, 14 }
                                                                 };
    public int EmptyDiamond { get; set; } = 19;
}
