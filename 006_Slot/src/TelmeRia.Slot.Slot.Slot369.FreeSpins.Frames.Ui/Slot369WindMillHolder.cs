/*
 * Registry of windmill controls keyed by point. It adds them to the positioned scene holder and
 * removes them from it through the base class.
 */
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WindMill.Ui;
using Slots.Common.Screen;
using Slots.Common.UI;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Ui
{
    public class Slot369WindMillHolder: Slot369ControlHolder<Slot369WindMillControl>
    {
        public Slot369WindMillHolder(Slot290PositionedItemSceneHolder positionedHolder) : base(positionedHolder)
        {
        }
    }
}
