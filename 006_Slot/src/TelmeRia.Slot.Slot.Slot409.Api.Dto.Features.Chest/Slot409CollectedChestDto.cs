/*
 * One collected chest with its position, type and reward amount.
 */
namespace TelmeRia.Slot.Slot.Slot409.Api.Dto.Features.Chest {
    public class Slot409CollectedChestDto {
        public string Position { get; set; }
        public string Type { get; set; }
        public long Reward { get; set; }
    }
}
