/*
 * Re-spin settings: the engine indexes that re-spins use, and a getter-only cap of 2 on the stage
 * that picks re-spin fake reels.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot326.Config
{
    public class Slot326ReSpinsConfig
    {
        public List<int> ReSpinsReelsEngineIndexes { get; set; } = new List<int>{1, 2, 3};
        
        public int ReSpinsMaxDoublePrizedBoards { get; } = 2;
    }
}
