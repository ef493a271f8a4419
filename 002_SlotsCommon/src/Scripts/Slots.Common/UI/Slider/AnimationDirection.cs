/*
 * Internal four-way direction for slider animations; Left is the default.
 */
namespace Slots.Common.UI.Slider
{
    internal enum AnimationDirection
    {
        Left,
        Right,
        Up,
        Down
    }
}
