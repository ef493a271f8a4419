/*
 * Holds the id treated as the mystery symbol on fake reels, and the pool of ids drawn from at
 * random when no mapping is available for a reel.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot311.Config.FakeReels
{
    public class Slot311FakeReelsConfig
    {
        public int MysteryIconId { get; set; } = 13;

        public List<int> MysteryIconReplacements { get; set; } = new List<int>
        {
            1,
            2,
            3,
            4,
            5,
            6,
            7,
            8,
            9,
            10,
            11,
            12,
        }; 
    }
}
