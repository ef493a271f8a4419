/*
 * Reward payload: a double amount plus an integer additional multiplier.
 */
namespace TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus
{
    public class Slot384GridPositionRewardValue
    {
        public double Amount { get; set; }

        public int AdditionalMultiplier { get; set; }
    }
}
