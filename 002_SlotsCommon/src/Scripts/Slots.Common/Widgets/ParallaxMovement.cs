/*
 * Parallax axis, vertical or horizontal; Vertical is the default.
 */
namespace Slots.Common.Widgets
{
    public enum ParallaxMovement
    {
        Vertical,
        Horizontal
    }
}
