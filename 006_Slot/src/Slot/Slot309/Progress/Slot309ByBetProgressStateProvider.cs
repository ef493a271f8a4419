namespace TelmeRia.Slot.Slot.Slot309.Progress
{
    /// <summary>
    /// The state of a reel's by-bet progress counter for the number of items collected on the reel: "off" for none,
    /// then "first", "second", ... (the counter's "first" animation is the one the update waits for); a count past the
    /// last state keeps the last.
    /// </summary>
    public class Slot309ByBetProgressStateProvider
    {
        private static readonly string[] States = { "off", "first", "second", "third", "fourth", "fifth" };

        public string GetProgressState(int value)
        {
            return States[System.Math.Max(0, System.Math.Min(value, States.Length - 1))];
        }
    }
}
