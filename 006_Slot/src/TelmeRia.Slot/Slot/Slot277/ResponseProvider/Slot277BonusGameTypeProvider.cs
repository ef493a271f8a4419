/*
 * Maps a server bonus room number to this slot's external bonus game type by casting it to
 * Slot277BonusTypes. The jackpot, free-spins and super rooms each map to their own game type.
 */
using System;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using Slots.Common.ExternalBonus;

namespace TelmeRia.Slot.Slot.Slot277.ResponseProvider
{
    public class Slot277BonusGameTypeProvider : ISlotBonusGameTypeProvider
    {
        public ExternalBonusGameType GetBonusGameType(int bonusRoom)
        {
            switch ((Slot277BonusTypes)bonusRoom)
            {
                case Slot277BonusTypes.JackpotBonusRoom:
                    return ExternalBonusGameType.Slot277JackpotBonusGame;
                case Slot277BonusTypes.FreeSpinsBonusRoom:
                    return ExternalBonusGameType.Slot277FreeSpinsBonusGame;
                case Slot277BonusTypes.SuperBonusRoom:
                    return ExternalBonusGameType.Slot277SuperBonusGame;
                default:
                    // Any other room number, including a value outside the enum, throws
                    // NotSupportedException.
                    throw new NotSupportedException();
            }
        }
    }
}
