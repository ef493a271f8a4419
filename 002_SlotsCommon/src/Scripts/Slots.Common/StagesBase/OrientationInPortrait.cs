/*
 * Orientation options read through IChangeOrientationSupport. Landscape is the zero value and the
 * type's default; default_orientation is 11.
 */
namespace Slots.Common.StagesBase
{
    public enum OrientationInPortrait
    {
        Landscape,

        Portrait,

        False,

        Footer,

        AlignCenter,

        Required,

        Vertical,

        ByWidth,

        PortraitPresented,

        NotRotated,

        Variant1,

        default_orientation,

        Bottom,

        FullWidth
    }
}
