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

        Vertical
    }
}
