/*
 * A run of one tall icon id on a reel: its starting row and its length.
 */
namespace TelmeRia.Slot.Slot.Slot210.IdleIconsAnimation
{
    internal class IconPlacementDescription
    {
        public int FirstLine;

        public int IconId;

        public int Count;
    }
}
