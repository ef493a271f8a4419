/*
 * Sticky-icon settings: ids 15 through 30, of which 27–30 are also jackpot icons; fake reels draw
 * random replacements from here.
 */
using System.Collections.Generic;
namespace TelmeRia.Slot.Slot.Slot321.Config;

public class Slot321StickyIconsConfig
{
    public string Holder { get; } = "holder_sticky";
    public string CollectSound { get; } = "collect_sound";
    public int EmptyIconId { get; } = 0;
    public IList<int> Icons { get;} = new List<int>() { 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30 };
}
