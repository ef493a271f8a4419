namespace TelmeRia.Slot.Slot.Slot112.ScatterMinigame
{
    /// <summary>Which pick game of slot 112 runs; the value is the index of its jackpot on the inner jackpot panel.</summary>
    internal enum Slot112ScatterMiniGameType
    {
        Gold = 0,
        Silver = 1
    }
}
