using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot141.Reels
{
    /// <summary>Slot 141's free spins spin on the free spins reels of the game config, in every mode and free spin.</summary>
    internal class Slot141ReelsSubstituteHelper : IReelsSubstituteHelper
    {
        public List<List<int>> GetFreeSpinsReels(int freeSpinModeId, int currentFreeSpins, List<List<int>> freeSpinReels)
        {
            return freeSpinReels;
        }
    }
}
