/*
 * Reward of a pick: a type string and its amount and multiplier value.
 */
namespace TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus
{
    public class Slot384PickItemReward
    {
        public string Type { get; set; }

        public Slot384PickItemRewardValue Value { get; set; }
    }
}
