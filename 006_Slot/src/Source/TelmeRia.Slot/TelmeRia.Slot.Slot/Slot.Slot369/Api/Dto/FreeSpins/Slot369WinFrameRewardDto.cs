/*
 * Frame reward at a position and level; reward is typed object, so its shape is left to
 * deserialization.
 */
#nullable disable

namespace TelmeRia.Slot.Slot.Slot369.Api.Dto.FreeSpins
{
    public class Slot369WinFrameRewardDto
    {
        public string position;
        public int level;
        public object reward;
    }
}
#nullable restore
