using Monosyne;

namespace TelmeRia.Shared.Slot.Config
{
    /// <summary>A size in cells of the reels, as the slot configs give it.</summary>
    public class SizeDto
    {
        public int Width { get; set; }
        public int Height { get; set; }

        public Size ToMonosyneSize() => new Size(Width, Height);
    }
}
