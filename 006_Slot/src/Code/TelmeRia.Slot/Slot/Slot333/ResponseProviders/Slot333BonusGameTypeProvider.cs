/*
 * Reports the Slot333 external bonus game type for every bonus room; bonusRoom is ignored.
 */
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using Slots.Common.ExternalBonus;

namespace TelmeRia.Slot.Slot.Slot333.ResponseProviders;

public class Slot333BonusGameTypeProvider : ISlotBonusGameTypeProvider
{
    public ExternalBonusGameType GetBonusGameType(int bonusRoom)
    {
        return ExternalBonusGameType.Slot333;
    }
}
