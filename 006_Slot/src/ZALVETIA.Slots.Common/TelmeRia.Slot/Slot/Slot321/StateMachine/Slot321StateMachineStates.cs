/*
 * Slot321 state names written as literals that match their identifiers, so renaming a constant
 * leaves its value unchanged. Scatter and FreeSpinsRetrigger are grouped apart from the
 * cash-falls, character, banana-fall, final and extra-win states.
 */
namespace TelmeRia.Slot.Slot.Slot321.StateMachine
{
    /// <summary>
    /// Slot321 state machine states.
    /// </summary>
    public static class Slot321StateMachineStates
    {
        public const string CashFalls = "CashFalls";
        public const string CharacterAnimation = "CharacterAnimation";
        public const string BananaFall = "BananaFall";
        public const string FinalState = "FinalState";
        public const string ExtraWinState = "ExtraWinState";

        public const string Scatter = "Scatter";
        public const string FreeSpinsRetrigger = "FreeSpinsRetrigger";
    }
}
