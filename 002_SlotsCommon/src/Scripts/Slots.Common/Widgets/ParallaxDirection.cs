/*
 * Four parallax directions; Up is zero and the default.
 */
namespace Slots.Common.Widgets
{
    public enum ParallaxDirection
    {
        Up,
        Down,
        Left,
        Right
    }
}
