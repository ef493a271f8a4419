namespace TelmeRia.Slot.Slot.Slot309
{
    /// <summary>
    /// Slot309 state machine states.
    /// </summary>
    public static class Slot309GameStateMachineStates
    {
        public const string SuperFreeSpinsStart = nameof(SuperFreeSpinsStart);
        public const string UpdateCounter = nameof(UpdateCounter);
    }
}
