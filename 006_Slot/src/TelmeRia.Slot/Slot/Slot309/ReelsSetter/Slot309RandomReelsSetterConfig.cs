namespace TelmeRia.Slot.Slot.Slot309.ReelsSetter
{
    /// <summary>
    /// Which engine of slot 309 gets random icons when the super free spins end after a restore, and between which icon ids.
    /// </summary>
    public class Slot309RandomReelsSetterConfig
    {
        public int EngineIndex { get; set; }
        public int MinIconId { get; set; } = 0;
        public int MaxIconId { get; set; } = 8;
    }
}
