/*
 * Holds one frame win reward: the raw position string, its parsed scene position, a level, a type
 * and a win amount.
 */
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Data
{
    public  class Slot369FrameWinRewardDto
    {
        public Vector2D positionParsed;
        public string position;
        public int level;
        public string type;
        public long winAmount;
    }
}
