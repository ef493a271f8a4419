using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot141.Reels;

namespace TelmeRia.Slot.Slot.Slot148
{
    /// <summary>Slot 148's free spins spin on the free spins reels of the game config, in every mode and free spin.</summary>
    internal class Slot148ReelsSubstituteHelper : IReelsSubstituteHelper
    {
        public List<List<int>> GetFreeSpinsReels(int freeSpinModeId, int currentFreeSpins, List<List<int>> freeSpinReels)
        {
            return freeSpinReels;
        }
    }
}
