namespace TelmeRia.Slot.Slot.Slot261.ScatterGame
{
    /// <summary>
    /// The scatter game of slot 261 (and the machines built on it): how many feature buttons its popup shows.
    /// </summary>
    public class Slot261ScatterGameConfig
    {
        public int ButtonCount { get; set; } = 3;
    }
}
