/*
 * Adds frames for one reel, and removes frames.
 */
namespace TelmeRia.Slot.Slot.Slot262.StickyIcons.Frame
{
    internal interface ISlot262FrameController
    {
        void AddFramesForReel(int reel);
        void RemoveFrames();
    }
}
