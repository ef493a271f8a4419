/*
 * Maps a bonus room number to an external bonus game type by casting it to Slot277BonusTypes. Each
 * of the three listed rooms has its own VellaTix type; any other value throws
 * NotSupportedException.
 */
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using TelmeRia.Slot.Slot.Slot277.ResponseProvider;
using Slots.Common.ExternalBonus;

namespace TelmeRia.Slot.Slot.VellaTix
{
    public class VellaTixBonusGameTypeProvider : ISlotBonusGameTypeProvider
    {
        public ExternalBonusGameType GetBonusGameType(int bonusRoom)
        {
            // The cast does no range check, so an undefined number reaches the discard arm and
            // throws.
            return (Slot277BonusTypes)bonusRoom switch
            {
                Slot277BonusTypes.JackpotBonusRoom => ExternalBonusGameType.VellaTix_jackpot,
                Slot277BonusTypes.FreeSpinsBonusRoom => ExternalBonusGameType.VellaTix_freeSpins,
                Slot277BonusTypes.SuperBonusRoom => ExternalBonusGameType.VellaTix_superbonus,
                _ => throw new System.NotSupportedException()
            };
        }
    }
}
