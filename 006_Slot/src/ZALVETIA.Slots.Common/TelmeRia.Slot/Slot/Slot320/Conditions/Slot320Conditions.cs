/*
 * Condition keys for Slot320, each equal to its identifier through nameof, so renaming a constant
 * changes the string that any lookup uses.
 */
namespace TelmeRia.Slot.Slot.Slot320.Condition
{
    /// <summary>
    /// <see cref="TelmeRia.Slot.Slot.Slot320"/> slot conditions.
    /// </summary>
    public static class Slot320Conditions
    {
        public const string IsInBaseGame = nameof(IsInBaseGame);
        public const string IsEndOfFreeSpins = nameof(IsEndOfFreeSpins);
        public const string FreeSpinsWon = nameof(FreeSpinsWon);
        public const string JackpotWon = nameof(JackpotWon);
        /// <summary>
        /// IsSuperRs and CurrentRsIsSuperRs are separate keys with different values, so one cannot
        /// stand in for the other.
        /// </summary>
        public const string IsSuperRs = nameof(IsSuperRs);
        public const string CurrentRsIsSuperRs = nameof(CurrentRsIsSuperRs);
        public const string HasNextReSpinsSession = nameof(HasNextReSpinsSession);
        public const string CustomEndOfRsCondition = nameof(CustomEndOfRsCondition);
    }
}
