using Monosyne;

namespace TelmeRia.Slot.Components.BigIcon
{
    /// <summary>A big icon on the reels: its icon id, top-left cell, size in cells and kind (an <see cref="IconTypeEnum"/> name).</summary>
    public class BigIconDto
    {
        public int Id { get; set; }
        public Point Position { get; set; }
        public Size Size { get; set; }
        public string Type { get; set; }
    }

    public enum IconTypeEnum
    {
        BigIcon,
        AdditionalBigIcon
    }
}
