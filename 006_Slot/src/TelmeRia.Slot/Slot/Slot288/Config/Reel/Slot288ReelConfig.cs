namespace TelmeRia.Slot.Slot.Slot288.Config.Reel
{
    /// <summary>The reels of slot 288: the delay (ms) between the stops of its reels (a guess: 290's).</summary>
    public class Slot288ReelConfig : ISlot288ReelConfig
    {
        public int ReelStopDelay { get; set; } = 200;
    }
}
