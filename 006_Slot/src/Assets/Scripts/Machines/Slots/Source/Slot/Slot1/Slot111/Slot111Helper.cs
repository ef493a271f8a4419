/*
 * Shared ids, thresholds and labels for this slot, plus static checks over spin-result data used
 * by the free-spins component, icon enumerator and params.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot111
{
    public class Slot111Helper
    {
        public const int ScatterIconId = 1;
        public const int ExpandedWildIconId = 2;
        /// <summary>
        /// Anticipation uses the scatter icon id.
        /// </summary>
        public int AnticipationIconId { get; } = ScatterIconId;
        /// <summary>
        /// Only these four ids count as pot icons in IsProgressiveIcon.
        /// </summary>
        public const int Pot1Of4IconId = 13;
        public const int Pot2Of4IconId = 14;
        public const int Pot3Of4IconId = 15;
        public const int Pot4Of4IconId = 17;
        public const int NormalIconsStartId = 3;
        public const int NormalIconsEndId = 11;

        public const int ProgressiveGameId = 2;
        public const int RegularSpinProgressiveId = 4;

        public const int ProgressiveIconId = 18;
        public const int ProgressiveIconFakeId = 19;

        public IList<int> IconsOrder = new List<int> { ProgressiveIconId};

        /// <summary>
        /// Returns the first state whose id equals RegularSpinProgressiveId, or null for a null
        /// list or no match.
        /// </summary>
        public static ProgressiveState GetProgressiveState(IList<ProgressiveState> states)
        {
            if (states == null) return null;

            for (int i = 0; i < states.Count; i++)
            {
                if (states[i].id == RegularSpinProgressiveId) return states[i];
            }

            return null;
        }

        public const int SurpriseType = 6;

        public const int SmartFakeReelsAllIconsProbability = 50;
        public const int SmartFakeReelsWildIconProbability = 10;

        public const string StartBonusString = "START_BONUS_GAME";
        public const string FallStateName = "fall";
        public const string CycleStateName = "cycle";
        public const string TotalWinText = "TOTAL WIN:";
        public const string WinText = "WIN:";
        public const string LacTotalWinText = "<TOTAL WIN:>";
        public const string LacWinText = "<WIN:>";


        public static bool IsProgressiveGameReceived(List<ProgressiveState> states)
        {
            return IsProgressiveGameReceived(GetProgressiveState(states));
        }

        /// <summary>
        /// True when any checkpoint's winType equals StartBonusString; a null state or null
        /// checkpoints gives false.
        /// </summary>
        public static bool IsProgressiveGameReceived(ProgressiveState state)
        {
            if (state?.checkpoints == null) return false;
            for (int i = 0; i < state.checkpoints.Count; i++)
            {
                if (state.checkpoints[i].winType == StartBonusString) return true;
            }

            return false;
        }

        public static bool IsProgressiveIcon(int id)
        {
            return id == Pot1Of4IconId || id == Pot2Of4IconId || id == Pot3Of4IconId || id == Pot4Of4IconId;
        }

        public static bool IsExpandedWildOnWinLines(List<WinLineResult> winLines, List<List<int>> viewReels)
        {
            if (winLines == null || viewReels == null || viewReels.Count == 0 || winLines.Count == 0) return false;

            var iconCount = viewReels.Count;

            for (var i = 0; i < winLines.Count; i++)
            {
                for (var j = 0; j < winLines[i].icons.Count; j++)
                {
                    var reelIndex = winLines[i].icons[j];
                    int reel = reelIndex % iconCount;
                    int line = reelIndex / iconCount;

                    if (viewReels[reel][line] == ExpandedWildIconId)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
