/*
 * Bonus kinds numbered 11 and 12; default(Slot310BonusType) is 0, which names neither member.
 */
namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Bonus
{
    public enum Slot310BonusType
    {
        WheelBonus = 11,
        PickBonus = 12,
    }
}
