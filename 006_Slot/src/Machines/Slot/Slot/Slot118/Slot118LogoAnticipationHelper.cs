/*
 * Finds which of the first five reels do not show their matching mini-slot icon, where reel i is
 * expected to hold icon id i + 10.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot118
{
    internal class Slot118LogoAnticipationHelper
    {
        protected const int ReelWithLogoCount = 5;
        protected const int MiniSlotIconIdCorrection = 10;

        public virtual List<int> GetReelsWithoutMiniSlots(List<List<int>> viewReels)
        {
            var reelsWithoutMiniSlots = new List<int>();
            for (int i = 0; i < ReelWithLogoCount; i++)
            {
                // For example, reel 2 is checked for icon id 12. viewReels must hold at least five
                // reels, or indexing fails.
                var reelForChecking = i + MiniSlotIconIdCorrection;
                if (!viewReels[i].Contains(reelForChecking))
                {
                    reelsWithoutMiniSlots.Add(i);
                }
            }

            return reelsWithoutMiniSlots;
        }
    }
}
