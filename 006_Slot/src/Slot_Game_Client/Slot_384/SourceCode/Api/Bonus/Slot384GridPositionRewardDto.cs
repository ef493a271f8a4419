/*
 * Pairs a reward type string with its amount and multiplier value.
 */
namespace TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus
{
    public class Slot384GridPositionRewardDto
    {
        public Slot384GridPositionRewardValue Value { get; set; }

        public string Type { get; set; }
    }
}
