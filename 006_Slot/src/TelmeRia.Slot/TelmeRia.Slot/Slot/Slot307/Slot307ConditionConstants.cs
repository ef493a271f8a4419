/*
 * Condition keys for average bet, free spins, mini games and super free spins. The values are
 * string literals, not nameof, so renaming a constant leaves its string value unchanged.
 */
namespace TelmeRia.Slot.Slot.Slot307
{
    public static class Slot307ConditionConstants
    {
        public const string IsAverageBet = "IsAverageBet";
        public const string IsFreeSpins = "IsFreeSpins";
        public const string IsLastFreeSpins = "IsLastFreeSpins";

        public const string IsMiniGame = "IsMiniGame";
        public const string IsMiniGameWithProvider = "IsMiniGameWithProvider";

        public const string IsSuperFreeSpins = "IsSuperFreeSpins";
        public const string IsSuperFreeSpinsMode = "IsSuperFreeSpinsMode";

        public const string IsMiniGameWithoutBigWin = "IsMiniGameWithoutBigWin";
    }
}
