/*
 * Plain data carriers for frame changes: each change records a cell point, an optional start
 * point, a from and to level and a win amount, and a state holds a list of them.
 */
using System.Collections.Generic;


namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Data
{
    public class Slot369FrameStateChangeDto : ISlot369FrameStateChange
    {
        public string Point { get; set; }
        public string StartPoint { get; set; }
        public int From { get; set; }
        public int To { get; set; }
        
        public long WinAmount { get; set; }
    }

    public class Slot369FrameStateDto
    {
        public List<Slot369FrameStateChangeDto> Changes  { get; set; }
    }
}
