namespace TelmeRia.Slot.Slot.Slot307.StateMachine
{
    /// <summary>
    /// Slot307 state machine states.
    /// </summary>
    public static class Slot307StateMachineStates
    {
        public const string MiniGame = nameof(MiniGame);
        public const string BeginSuperFreeSpins = nameof(BeginSuperFreeSpins);
    }
}
