using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Data;

namespace TelmeRia.Slot.Slot.Slot369.Config
{
    public class Slot369FramesConfig
    {
        /// <summary>
        /// Lines of the free spins reels that the frames cover.
        /// </summary>
        public int LinesCount = 3;

        /// <summary>
        /// Frame reward names the server sends to the frame win types.
        /// </summary>
        public Dictionary<string, string> typeMapping = new Dictionary<string, string>
        {
            { "MINI", Slot369FrameWinType.MINI },
            { "MINI_X2", Slot369FrameWinType.MINI_X2 },
            { "MINOR", Slot369FrameWinType.MINOR },
            { "MAJOR", Slot369FrameWinType.MAJOR },
            { "MEGA", Slot369FrameWinType.MEGA },
        };

        /// <summary>
        /// Jackpot frame win types to the jackpot (panel) id they pay.
        /// </summary>
        public Dictionary<string, int> jackpotTypeToRewardMapping = new Dictionary<string, int>
        {
            { Slot369FrameWinType.MINI, 0 },
            { Slot369FrameWinType.MINI_X2, 0 },
            { Slot369FrameWinType.MINOR, 1 },
            { Slot369FrameWinType.MAJOR, 2 },
            { Slot369FrameWinType.MEGA, 2 },
        };
    }
}
