/*
 * String keys for the Slot277 conditions, each equal to the text of its own member name. Because
 * they are const, their values are compiled into any code that references them, so that code must
 * be rebuilt if a value changes. The set covers several groups: the plain bonus and free-spin
 * states; the wins, spins, wilds and boxes free-spin kinds and their 'Super' variants; and flags
 * for wilds, fake reels, the denomination indicator, jackpot extra wins and the end of super free
 * spins.
 */
namespace TelmeRia.Slot.Slot.Slot277
{
    /// <summary>
    /// The class has no instance state and holds only constants. A key and its identifier always
    /// read the same, so a search for either one finds both.
    /// </summary>
    public class Slot277ConditionConstants
    {
        public const string IsNotBonus = "IsNotBonus";

        public const string IsCurrentlyFreeSpins = "IsCurrentlyFreeSpins";

        public const string IsPreviousFreeSpins = "IsPreviousFreeSpins";

        public const string IsLastFreeSpinWins =  "IsLastFreeSpinWins";

        public const string IsWinsFreeSpins =  "IsWinsFreeSpins";

        public const string IsSpinsFreeSpins =  "IsSpinsFreeSpins";

        public const string IsWildsFreeSpins =  "IsWildsFreeSpins";

        public const string IsBoxesFreeSpins =  "IsBoxesFreeSpins";

        public const string IsSuperWinsFreeSpins =  "IsSuperWinsFreeSpins";

        /// <summary>
        /// The four Super keys match the four plain wins, spins, wilds and boxes keys above them,
        /// with 'Super' inserted after 'Is'.
        /// </summary>
        public const string IsSuperSpinsFreeSpins =  "IsSuperSpinsFreeSpins";

        public const string IsSuperWildsFreeSpins =  "IsSuperWildsFreeSpins";

        public const string IsSuperBoxesFreeSpins =  "IsSuperBoxesFreeSpins";

        public const string IsWildsAdded =  "IsWildsAdded";

        public const string IsBoxesFreeSpinsResponseWrapped =  "IsBoxesFreeSpinsResponseWrapped";

        public const string IsDynamicFakeReels =  "IsDynamicFakeReels";
        
        public const string IsDenominationIndicatorActive = "IsDenominationIndicatorActive";

        public const string IsSuperFreeSpinsBonus = "IsSuperFreeSpinsBonus";

        public const string IsSuperFreeSpins = "IsSuperFreeSpins";

        public const string IsExtraWinAfterJackpot = "IsExtraWinAfterJackpot";

        public const string IsEndOfSuperFreeSpins = "IsEndOfSuperFreeSpins";

        public const string IsIndicatorCanPress = "IsIndicatorCanPress";
    }
}
