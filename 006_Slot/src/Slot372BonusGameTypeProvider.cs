/*
 * Whatever bonusRoom is passed in, GetBonusGameType returns the same external bonus game type,
 * Slot372.
 */
using Slots.Common.ExternalBonus;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;

namespace TelmeRia.Slot.Slot.Slot372.ResponseProvider
{
    public class Slot372BonusGameTypeProvider : ISlotBonusGameTypeProvider
    {
        public ExternalBonusGameType GetBonusGameType(int bonusRoom)
        {
            return ExternalBonusGameType.Slot372;
        }
    }
}
