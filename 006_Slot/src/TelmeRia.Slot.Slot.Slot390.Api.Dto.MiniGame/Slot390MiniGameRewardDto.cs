/*
 * Mini-game reward container with one field, the free-spin reward.
 */
using TelmeRia.Slot.Slot.Slot390.Api.Dto.FreeSpin;

namespace TelmeRia.Slot.Slot.Slot390.Api.Dto.MiniGame
{
    public class Slot390MiniGameRewardDto
    {
        public Slot390FreeSpinsRewardDto freeSpin { get; set; }
    }
}
