using Monosyne;

namespace Slots.Common.Utils
{
    /// <summary>The size of a rectangle (its width and height), as 242's super jackpot reads its holders' bounds.</summary>
    public static class RectangleExtension
    {
        public static Size Size(this Rectangle rectangle) => new Size(rectangle.Width, rectangle.Height);
    }
}
