/*
 * Free-spin reward of the mini game, holding only the number of spins.
 */
namespace TelmeRia.Slot.Slot.Slot390.Api.Dto.MiniGame
{
    public class Slot390FreeSpinsRewardDto
    {
        public int Count { get; set; }
    }
}
