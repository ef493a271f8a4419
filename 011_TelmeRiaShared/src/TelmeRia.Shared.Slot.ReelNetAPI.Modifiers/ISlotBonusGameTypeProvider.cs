/*
 * Maps a bonus room number to an external bonus game type.
 */
using Slots.Common.ExternalBonus;

namespace TelmeRia.Shared.Slot.ReelNetAPI.Modifiers
{
    public interface ISlotBonusGameTypeProvider
    {
        ExternalBonusGameType GetBonusGameType(int bonusRoom);
    }
}
