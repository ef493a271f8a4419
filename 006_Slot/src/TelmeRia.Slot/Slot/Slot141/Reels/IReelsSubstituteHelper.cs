using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot141.Reels
{
    /// <summary>
    /// The reels the free spins spin on (slot 141 and the slots made on it): made from the free spins reels of the game
    /// config for the free spins mode and the free spin the response is at.
    /// </summary>
    public interface IReelsSubstituteHelper
    {
        List<List<int>> GetFreeSpinsReels(int freeSpinModeId, int currentFreeSpins, List<List<int>> freeSpinReels);
    }
}
