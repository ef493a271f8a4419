namespace TelmeRia.Slot.Slot.Slot185
{
    internal static class Slot185Constants
    {
        /// <summary>The progressives of the jackpot panel (the puzzle's progressive, 0, is not among them).</summary>
        public static readonly int[] JackpotProgressiveIds = { 1, 2, 3, 4 };
    }
}
