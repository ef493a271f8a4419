namespace TelmeRia.Slot.Slot.Slot339
{
    /// <summary>
    /// The re-spins mode the server sends in SpinResponse.ReSpinModeId: regular re-spins or super re-spins
    /// (the super ones start with the progress full).
    /// </summary>
    public enum ReSpinModeId
    {
        REGULAR = 0,
        SUPER = 1
    }
}
