/*
 * Holds Slot414 reel settings: per-reel heights for free-spin respins and the reel indexes used
 * for wild collection.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot414.Configs
{
    public class Slot414ExtendedConfig
    {
        public List<int> FreeSpinReSpinReelsHeight { get; private set; } = new List<int>() { 5, 5, 5 };
        public List<int> WildCollectionReels { get; private set; } = new List<int>() { 1, 2, 3 };
    }
}
