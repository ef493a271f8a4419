/*
 * Carries one windmill frame state change: a point string, from and to values, and a win amount.
 */
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Data;


namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.WindMill.Data {
    public class Slot369WindMillIconsFramesDto: ISlot369FrameStateChange {

        public string Point { get; set; }
        public int From { get; set; }
        public int To { get; set; }
        public long WinAmount { get; set; }
    }
}
