namespace TelmeRia.Shared.Slot.Events.SkuGames
{
    // Free spins bought as a SKU started, played at TotalBet.
    public class FreeSpinsStarted
    {
        public long TotalBet { get; }
        public FreeSpinsStarted(long totalBet) { TotalBet = totalBet; }
    }
}
