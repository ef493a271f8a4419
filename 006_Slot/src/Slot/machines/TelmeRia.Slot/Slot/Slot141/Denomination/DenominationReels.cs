/*
 * Extends the base denomination item with a reel layout, one integer list per reel, and an engine
 * index.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Common.Denomination;

namespace TelmeRia.Slot.Slot.Slot141.Denomination
{
    internal class DenominationReels : BaseDenominationItem
    {
        public List<List<int>> Reels { get; set; }
        public int EngineIndex { get; set; }
    }
}
