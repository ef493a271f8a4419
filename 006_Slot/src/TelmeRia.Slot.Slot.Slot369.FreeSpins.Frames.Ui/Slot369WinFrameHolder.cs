/*
 * Registry of win-frame controls keyed by point. It adds them to the positioned scene holder and
 * removes them from it through the base class.
 */
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Ui;
using Slots.Common.Screen;
using Slots.Common.UI;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Ui
{
    public class Slot369WinFrameHolder: Slot369ControlHolder<Slot369WinFrameControl>
    {
        public Slot369WinFrameHolder(Slot290PositionedItemSceneHolder positionedHolder) : base(positionedHolder)
        {
        }
    }
}
