namespace TelmeRia.Slot.Slot.Slot317.StateMachine
{
    /// <summary>
    /// Slot317 state machine states.
    /// </summary>
    internal static class Slot317StateMachineStates
    {
        public const string FreeSpinsRetrigger = nameof(FreeSpinsRetrigger);
    }
}
