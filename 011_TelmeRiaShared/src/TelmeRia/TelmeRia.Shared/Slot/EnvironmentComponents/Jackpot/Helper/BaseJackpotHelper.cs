/*
 * Base rules for recognizing jackpot icons: derived classes decide which icon ids count, and the
 * shared methods test whole reels, where a reel index past the end gives false.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper
{
    public abstract class BaseJackpotHelper
    {
        public abstract bool IsJackpotIcon(int icon);

        public bool IsJackpotIconOnReel(List<List<int>> viewReels, int reelIndex)
        {
            return reelIndex < viewReels.Count && viewReels[reelIndex].Any(IsJackpotIcon);
        }

        public bool IsJackpotIconOnLastReel(List<List<int>> viewReels)
        {
            return IsJackpotIconOnReel(viewReels, viewReels.Count - 1);
        }

        public int JackpotProgressiveStateStartId => 1;
    }
}
