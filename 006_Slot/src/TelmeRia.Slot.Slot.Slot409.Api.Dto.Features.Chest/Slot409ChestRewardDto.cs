/*
 * One chest reward: its type, amount and grid id.
 */
namespace TelmeRia.Slot.Slot.Slot409.Api.Dto.Features.Chest {
    public class Slot409ChestRewardDto {
        public string ChestType { get; set; }
        public long Reward { get; set; }
        public string GridId { get; set; }
    }
}
