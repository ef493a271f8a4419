namespace TelmeRia.Slot.Slot.Slot309.Progress
{
    /// <summary>
    /// The progress of slot 309 (and the slots built on it): the progressive that the free spins add to.
    /// </summary>
    public class Slot309ProgressConfig
    {
        public int AdditionalProgressiveId { get; set; } = 1;
    }
}
