/*
 * Mutable bag of settings handed over when a minigame starts. Every field defaults to zero, false
 * or null except ShowFooter, which starts true.
 */
using TelmeRia.Core.ReelNetAPI;

namespace Slots.Common.Machines
{
    public class MinigameStartParams
    {
        public int SubGameId;
        public bool IsRestored;
        public bool ShowFooter = true;
        public ProgressiveBonus ProgressiveBonus;
        public GameFeatureModel Bet;
        public int LinesCount;
        public int StartRound;
        public bool ClearScreen;
        public bool IsInGameBonus;
    }
}
