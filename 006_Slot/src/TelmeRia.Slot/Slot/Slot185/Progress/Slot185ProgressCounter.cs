namespace TelmeRia.Slot.Slot.Slot185.Progress
{
    /// <summary>The drops the player has to spend in the farm market: the progress panel adds what a spin collects, the market sets what the server counts.</summary>
    internal class Slot185ProgressCounter
    {
        public int AvailableProgressAmount { get; set; }
    }
}
