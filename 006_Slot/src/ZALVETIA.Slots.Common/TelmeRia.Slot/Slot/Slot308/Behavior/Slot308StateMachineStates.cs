namespace TelmeRia.Slot.Slot.Slot308.Behavior
{
    /// <summary>
    /// Slot308 state machine states.
    /// </summary>
    public static class Slot308StateMachineStates
    {
        public const string Frames = nameof(Frames);
        public const string WinLines = nameof(WinLines);
    }
}
