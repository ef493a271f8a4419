/*
 * Registry for win-frame controls used in win animations, keyed by point. It uses the shared
 * holder logic from Slot369ControlHolder.
 */
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Ui;


namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Ui
{
    public class Slot369AnimWinFrameHolder : Slot369ControlHolder<Slot369WinFrameControl>
    {
        public Slot369AnimWinFrameHolder(Slot290PositionedItemSceneHolder positionedHolder) : base(positionedHolder)
        {
        }
    }
}
