namespace TelmeRia.Slot.Slot.Slot276
{
    /// <summary>The game states of slot 276 that its workers name.</summary>
    public enum eSlot276Stage
    {
        FreeSpin,
        FreeSpinRecovery,
        ExtraWin,
        EndOfFreeSpins
    }
}
