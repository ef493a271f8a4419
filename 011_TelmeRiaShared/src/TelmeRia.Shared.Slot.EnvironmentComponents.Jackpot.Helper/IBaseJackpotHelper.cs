/*
 * Jackpot queries over icon ids and view reels: the jackpot count, the progressive state start id,
 * whether the jackpot is active in a free-spins mode, and whether a jackpot icon sits on a given
 * reel or on the last reel.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper
{
    public interface IBaseJackpotHelper
    {
        int JackpotsCount { get; }
        int JackpotProgressiveStateStartId { get; }

        bool IsJackpotActive(int freeSpinsModeId);
        /// <summary>
        /// View reels arrive as nested int lists; the last-reel variant takes no index, so the
        /// implementation must locate the last reel itself.
        /// </summary>
        bool IsJackpotIconOnReel(List<List<int>> viewReels, int reelIndex);
        bool IsJackpotIconOnLastReel(List<List<int>> viewReels);
        bool IsJackpotIcon(int icon);
    }
}
