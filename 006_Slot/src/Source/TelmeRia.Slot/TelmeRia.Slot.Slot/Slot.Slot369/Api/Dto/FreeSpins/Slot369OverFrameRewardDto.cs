/*
 * Integer reward paid at a position for a level past the maximum frame level.
 */
#nullable disable

namespace TelmeRia.Slot.Slot.Slot369.Api.Dto.FreeSpins
{
    public class Slot369OverFrameRewardDto
    {
        public string position;
        public int level;
        public int reward;
    }
}
#nullable restore
