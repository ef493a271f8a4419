/*
 * Sticks all icons or one reel's icons, and unsticks icons.
 */
namespace TelmeRia.Slot.Slot.Slot262.StickyIcons
{
    internal interface ISlot262StickyController
    {
        void StickAllIcons();
        void StickIconsForReel(int reel);
        void UnStickIcons();
    }
}
