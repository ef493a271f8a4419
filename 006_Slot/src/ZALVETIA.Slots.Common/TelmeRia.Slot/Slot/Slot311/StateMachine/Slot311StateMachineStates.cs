/*
 * State names for the Slot311 state machine; nameof makes each value equal its identifier.
 */
namespace TelmeRia.Slot.Slot.Slot311.StateMachine
{
    /// <summary>
    /// Slot311 state machine states.
    /// </summary>
    public static class Slot311StateMachineStates
    {
        public const string Progress = nameof(Progress);
        public const string TriggerFreeSpins = nameof(TriggerFreeSpins);

        /// <summary>
        /// ScattersRecovery and MiniGameRecovery are separate keys, distinct from the Progress and
        /// MiniGame states.
        /// </summary>
        public const string ScattersRecovery = nameof(ScattersRecovery);

        public const string MiniGame = nameof(MiniGame);
        public const string MiniGameRecovery = nameof(MiniGameRecovery);
        public const string BonusReset = nameof(BonusReset);
    }
}
