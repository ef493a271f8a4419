/*
 * Holds the condition names as string constants. Each value is its constant's own identifier,
 * taken with nameof, so renaming a constant also changes the string it stands for.
 */
namespace TelmeRia.Slot.Slot.Slot370.Conditions
{
    /// <summary>
    /// Names of the conditions that Slot370ConditionRegistrar registers.
    /// </summary>
    public class Slot370ConditionConstants
    {
        public const string IS_WHEEL_GAME = nameof(IS_WHEEL_GAME);
        public const string IS_WHEEL_GAME_RESTORE = nameof(IS_WHEEL_GAME_RESTORE);
        public const string IS_WHEEL_GAME_RESTORE_IN_FREE_SPINS = nameof(IS_WHEEL_GAME_RESTORE_IN_FREE_SPINS);
        public const string IS_FREE_SPIN_END_WHEEL_GAME = nameof(IS_FREE_SPIN_END_WHEEL_GAME);
        public const string IS_FREE_SPIN_RETRIGGER = nameof(IS_FREE_SPIN_RETRIGGER);
        public const string IS_BASE_GAME_MODE = nameof(IS_BASE_GAME_MODE);
        public const string IS_FREE_SPIN_MODE = nameof(IS_FREE_SPIN_MODE);
        public const string IS_NOT_FREE_SPIN_MODE = nameof(IS_NOT_FREE_SPIN_MODE);
        public const string IS_IN_FREE_SPINS = nameof(IS_IN_FREE_SPINS);
        public const string IS_FREE_SPIN_END = nameof(IS_FREE_SPIN_END);
        public const string IS_START_GAME = nameof(IS_START_GAME);
        public const string START_FS_POPUP = nameof(START_FS_POPUP);
        public const string RESTORE_WIN_LINES = nameof(RESTORE_WIN_LINES);
        /// <summary>
        /// The PascalCase names here are separate keys from the upper-case ones: IsFreeSpins and
        /// IS_FREE_SPIN_MODE are different strings, so a lookup must use the exact constant.
        /// </summary>
        public const string IsRegularSpins = nameof(IsRegularSpins);
        public const string IsFreeSpins = nameof(IsFreeSpins);
        public const string IsFreeSpinsStart = nameof(IsFreeSpinsStart);
        public const string IsFreeSpinsEnd = nameof(IsFreeSpinsEnd);
    }
}
