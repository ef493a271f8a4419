/*
 * Registry of frame controls keyed by point, shared by the frame processor to reuse one control
 * per point.
 */
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using Slots.Common.Screen;
using Slots.Common.UI;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Ui
{
    public class Slot369FrameHolder: Slot369ControlHolder<Slot369FrameControl>
    {
        public Slot369FrameHolder(Slot290PositionedItemSceneHolder positionedHolder) : base(positionedHolder)
        {
        }
    }
}
