namespace TelmeRia.Slot.Slot.Slot320.StateMachine
{
    /// <summary>
    /// State мachine states for 320 slot.
    /// </summary>
    public static class Slot320States
    {
        public const string ScatterFromReSpins = nameof(ScatterFromReSpins);
    }
}
