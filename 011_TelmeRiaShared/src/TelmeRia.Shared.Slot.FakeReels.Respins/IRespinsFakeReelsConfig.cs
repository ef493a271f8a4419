/*
 * A settable dictionary from an int key to respins fake reels, stored as nested int lists.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.FakeReels.Respins
{
    public interface IRespinsFakeReelsConfig
    {
        Dictionary<int, List<List<int>>> ReSpinsFakeReels { get; set; }
    }
}
