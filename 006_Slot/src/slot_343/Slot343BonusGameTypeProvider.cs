/*
 * Maps every bonus room to ExternalBonusGameType.Bonus09; the bonusRoom argument is not used.
 */
namespace TelmeRia.Slot.Slot.Slot343.ResponseProvider
{
    using Slots.Common.ExternalBonus;
    using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;

    public class Slot343BonusGameTypeProvider :  ISlotBonusGameTypeProvider
    {
        public ExternalBonusGameType GetBonusGameType(int bonusRoom)
        {
            return ExternalBonusGameType.Bonus09;
        }
    }
}
