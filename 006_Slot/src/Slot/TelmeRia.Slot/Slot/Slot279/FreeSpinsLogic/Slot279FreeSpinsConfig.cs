using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot279
{
    /// <summary>
    /// The free spins of slot 279: the icon that throws the random wilds, and the reels it may stand on in the free
    /// spins and in the super free spins.
    /// </summary>
    public class Slot279FreeSpinsConfig
    {
        public int RandomWildIconId { get; set; }

        public IList<int> FreeSpinsWildReelIndexes { get; set; } = new List<int> { 2 };

        public IList<int> SuperFreeSpinsWildReelIndexes { get; set; } = new List<int> { 1, 2, 3 };
    }
}
