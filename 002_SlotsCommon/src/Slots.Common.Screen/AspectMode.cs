namespace Slots.Common.Screen
{
    // How the scene meets the screen: resized to it (aspects near enough) or fitted into it.
    public enum AspectMode
    {
        Resize,
        Fit
    }
}
