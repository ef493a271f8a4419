/*
 * An internal provider of the current slot mode, its reel engines, and view reels nested three
 * list levels deep, one level deeper than the view reels used elsewhere.
 */
using System.Collections.Generic;
using TelmeRia.Core;

namespace TelmeRia.Shared.Slot.SlotMode
{
    internal interface ISlotModeEnginesProvider
    {
        int SlotMode { get; }
        IList<IReelEngine> ReelEngines { get; }
        List<List<List<int>>> ViewReels { get; }
    }
}
