/*
 * Describes one won cash icon for animation: its reel positions, the amount each position pays,
 * and the icon count used for the total. The per-reel queries filter positions by their Reel
 * value.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot221.ScatterPay
{
    public class Slot221CashIconAnimationModel
    {
        private readonly int _iconsCount;

        public IList<IconIndex> IconsOnReels { get; }

        public long IconWinAmount { get; }

        /// <summary>
        /// Uses the count passed in, not IconsOnReels.Count, so amount 200 with count 3 gives 600.
        /// </summary>
        public long TotalWin => IconWinAmount * _iconsCount;

        public Slot221CashIconAnimationModel(IList<IconIndex> iconsOnReels, long iconWinAmount, int iconsCount)
        {
            _iconsCount = iconsCount;
            IconsOnReels = iconsOnReels;
            IconWinAmount = iconWinAmount;
        }

        public long GetWinAmountOnReel(int reelIndex) => IconsOnReels.Count(i => i.Reel == reelIndex) * IconWinAmount;

        /// <summary>
        /// Filters on Reel just as GetWinAmountOnReel does, and returns a new list.
        /// </summary>
        public IList<IconIndex> GetIconsOnReel(int iconIndex) => IconsOnReels.Where(i => i.Reel == iconIndex).ToList();
    }
}
