/*
 * Frame data for one result: rewards by position and level, grouped change lists, and rewards past
 * the maximum level.
 */
#nullable disable
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot369.Api.Dto.FreeSpins
{
    public class Slot369FramesInfoDto
    {
        public List<Slot369WinFrameRewardDto> rewards;
        public List<List<Slot369FrameChangeDto>> changes;
        public List<Slot369OverFrameRewardDto> overMaxLevelRewards;
    }
}
#nullable restore
