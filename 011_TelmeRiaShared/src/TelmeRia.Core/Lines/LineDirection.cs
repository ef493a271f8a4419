namespace TelmeRia.Core.Lines
{
    /// <summary>The way a line border goes from one cell of the reels to the next.</summary>
    public enum LineDirection
    {
        Right,
        Down,
        Left,
        Up
    }
}
