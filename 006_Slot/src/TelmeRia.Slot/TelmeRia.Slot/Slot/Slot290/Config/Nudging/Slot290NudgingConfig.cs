namespace TelmeRia.Slot.Slot.Slot290.Config.Nudging
{
    /// <summary>
    /// The nudging of slot 290: a dynamic icon at or below <see cref="NudgingDownPosition"/> nudges the reel down,
    /// one at or above <see cref="NudgingUpPosition"/> nudges it up, at <see cref="VelocityY"/>.
    /// </summary>
    public class Slot290NudgingConfig
    {
        public int NudgingUpPosition { get; set; }
        public int NudgingDownPosition { get; set; }
        public float VelocityY { get; set; } = 1000;
        public int NudgingDelay { get; set; } = 300;
    }
}
