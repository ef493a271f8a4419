namespace TelmeRia.Slot.Slot.Slot309.ReelsSetter
{
    /// <summary>Remembers that the super free spins were restored at start (so the regular engine needs its reels set when they end).</summary>
    public class Slot309SuperFreeSpinsRestoreTracker
    {
        public bool IsRestored { get; set; }
    }
}
