namespace TelmeRia.Shared.SharedSlot.Environment
{
    /// <summary>What the shared slot plays now: free spins and/or re-spins (set from the machine's events).</summary>
    public class SharedSlotGameStateDataProvider
    {
        public bool IsFreeSpins { get; set; }

        public bool IsReSpins { get; set; }
    }
}
