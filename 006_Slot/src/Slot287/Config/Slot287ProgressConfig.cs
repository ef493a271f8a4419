namespace TelmeRia.Slot.Slot.Slot287.Config
{
    /// <summary>
    /// Durations (ms) of the progress panel animations of slot 287.
    /// </summary>
    public class Slot287ProgressConfig
    {
        public float ProgressiveAnimDuration { get; set; } = 500;
        public float SuperAnimDuration { get; set; } = 1500;
    }
}
