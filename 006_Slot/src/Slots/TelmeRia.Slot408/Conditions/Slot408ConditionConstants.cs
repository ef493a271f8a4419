/*
 * Slot408 condition names built with nameof, so each string equals its member name.
 */
using Monosyne.Ext;
using XLog;

namespace TelmeRia.Slot.Slot.Slot408.Conditions
{
    public class Slot408ConditionConstants
    {
        /// <summary>
        /// Static fields rather than const, so these two are not compile-time constants.
        /// </summary>
        public static string IsJackpotAnticipation = nameof(IsJackpotAnticipation);
        public static string IsJackpotWin = nameof(IsJackpotWin);

        public const string IsBaseGameMode = nameof(IsBaseGameMode);
        public const string IsFreeSpinMode = nameof(IsFreeSpinMode);
        public const string IsFreeSpinTriggered = nameof(IsFreeSpinTriggered);
    }
}
