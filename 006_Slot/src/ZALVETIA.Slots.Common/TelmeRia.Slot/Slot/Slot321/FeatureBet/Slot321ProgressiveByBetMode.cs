namespace TelmeRia.Slot.Slot.Slot321.FeatureBet
{
    /// <summary>
    /// Progressive by bet mode.
    /// </summary>
    public enum Slot321ProgressiveByBetMode
    {
        Unset = 0,
        BaseGame = 1,
        FreeSpins = 2,
    }
}
