namespace TelmeRia.Slot.Slot.Slot205
{
    /// <summary>The free spins' modes of slot 205, which the progressive's values choose (each but Default has its own scatter icon).</summary>
    internal enum FreeSpinMode
    {
        Default,
        Super,
        Ultra,
        Final
    }
}
