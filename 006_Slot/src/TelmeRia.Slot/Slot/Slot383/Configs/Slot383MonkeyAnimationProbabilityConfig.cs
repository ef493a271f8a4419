namespace TelmeRia.Slot.Slot.Slot383.Configs
{
    /// <summary>
    /// Chances (in percent) that the monkey plays its animations.
    /// </summary>
    public class Slot383MonkeyAnimationProbabilityConfig
    {
        public int StartGameProbability { get; set; } = 50;

        public int ReelAccelerateProbability { get; set; } = 20;

        public int ScatterFakeProbability { get; set; } = 30;
    }
}
