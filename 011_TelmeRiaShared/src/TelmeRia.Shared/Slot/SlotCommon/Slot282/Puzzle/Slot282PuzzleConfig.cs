namespace TelmeRia.Shared.Slot.SlotCommon.Slot282.Puzzle
{
    /// <summary>
    /// The puzzle feature of slot 282: how long a puzzle piece flies to the panel and the delay before a bonus is
    /// restored (ms), and the node that places the watermark.
    /// </summary>
    public class Slot282PuzzleConfig
    {
        public int FlyAnimationDuration { get; set; } = 700;
        public int BonusRestoreDelay { get; set; }
        public string WatermarkOffsetNodeName { get; set; }
    }
}
