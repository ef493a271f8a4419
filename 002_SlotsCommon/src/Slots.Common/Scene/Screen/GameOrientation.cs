namespace Slots.Common.Screen
{
    public enum GameOrientation
    {
        Landscape,

        LandscapeLac,

        Portrait,

        Vertical = Portrait
    }
}
