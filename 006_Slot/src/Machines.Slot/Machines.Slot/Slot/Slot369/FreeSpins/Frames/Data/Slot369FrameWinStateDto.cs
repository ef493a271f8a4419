/*
 * Holds frame win rewards keyed by string, one Slot369FrameWinRewardDto per key.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Data
{
    public class Slot369FrameWinStateDto
    {
        public Dictionary<string, Slot369FrameWinRewardDto> rewards;
    }
}
