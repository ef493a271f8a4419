/*
 * Holds Slot147's shared constants and two extension methods for spotting a collected jackpot in a
 * spin response. The constants cover grid size, icon ids, the mystery-symbol id range and
 * animation names.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot147
{
    internal static class Slot147Helper
    {
        public const int RegularEngineIndex = 0;
        
        public const int LineCount = 3;
        public const int ReelCount = 5;

        public const int JackpotProgressiveId = 4;

        public const int BonusIconId = 0;
        public const int ScatterIconId = 1;
        public const int WildIconId = 2;
        public const int WildX2IconId = 16;
        public const int WildX3IconId = 17;
        public const int WildX1IconId = 21;
        public const int ScatterWildRetriggerIconId = 23;
        public const int ScatterWildIconId = 19;
        public const int ExpandedWildIconId = 22;
        public const int ExpandedWildReelIndex = 2;
        public const int JackpotIconId1 = 13;
        public const int JackpotIconId2 = 14;
        public const int JackpotIconId3 = 15;
        
        public const int MysterySymbolFakeIconId = 38;
        /// <summary>
        /// Ids 28 to 37 inclusive are the ten mystery ids that Slot147IconEnumerator replaces with
        /// MysterySymbolFakeIconId.
        /// </summary>
        public const int MysterySymbolStartIconId = 28;
        public const int MysterySymbolEndIconId = 37;
        public const int MysterySymbolReplaceStartIconId = 3;
        
        public static readonly IList<int> JackpotProgressiveIds = new[]
        {
            0,
            1,
            2,
            3,
        };
        
        public const string ScatterWildAnimName = "scatter_wild";
        public const string ScatterWildRepeatedAnimName = "scatter_wild_repeated";

        public const string JackpotWinAnimName = "anim_jackpot_win";

        /// <summary>
        /// Returns null when ProgressiveStates is null or not a List of ProgressiveState, when no
        /// state has id 4, or when no checkpoint matches the win type. SingleOrDefault throws if
        /// more than one state or more than one checkpoint matches.
        /// </summary>
        public static ProgressiveCheckpoint GetJackpotCheckpoint(this TelmeRia.Core.ReelNetAPI.SpinResponse current)
        {
            return (current.ProgressiveStates as List<ProgressiveState>)?
                .SingleOrDefault(x => x.id == JackpotProgressiveId)?
                .checkpoints?
                .SingleOrDefault(x => x.winType == "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE");
        }
        
        /// <summary>
        /// A jackpot counts as received exactly when the checkpoint above exists.
        /// </summary>
        public static bool IsJackpotReceived(this TelmeRia.Core.ReelNetAPI.SpinResponse current)
        {
            return current.GetJackpotCheckpoint() != null;
        }
    }
}
