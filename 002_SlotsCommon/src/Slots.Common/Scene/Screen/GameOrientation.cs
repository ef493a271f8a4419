namespace Slots.Common.Screen
{
    public enum GameOrientation
    {
        Landscape,

        LandscapeLac,

        Portrait,

        Vertical = Portrait,

        // the names other versions' machines give the same orientations
        Default = Landscape,
        Horizontal = Landscape,
        HorizontalScreen = Landscape,
        portrait = Portrait,
        PORTRAIT = Portrait,
        VERTICAL = Portrait,
        UseSettings = Landscape,
        CustomOrientation = Landscape
    }
}
