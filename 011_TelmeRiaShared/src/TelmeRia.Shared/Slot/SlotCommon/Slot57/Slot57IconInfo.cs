namespace TelmeRia.Shared.Slot.SlotCommon.Slot57
{
    /// <summary>An icon of the win lines: its index on the reels, its reel and line, and the icon shown there.</summary>
    public class Slot57IconInfo
    {
        public int Index { get; set; }
        public int ReelId { get; set; }
        public int LineId { get; set; }
        public int DrawId { get; set; }
    }
}
