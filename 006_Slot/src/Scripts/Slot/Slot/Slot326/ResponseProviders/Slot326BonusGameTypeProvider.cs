/*
 * Maps a bonus room number to the external bonus game category by casting it to Slot326BonusTypes.
 */
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using Slots.Common.ExternalBonus;
using System;

namespace TelmeRia.Slot.Slot.Slot326.ResponseProviders
{
    public class Slot326BonusGameTypeProvider : ISlotBonusGameTypeProvider
    {
        public ExternalBonusGameType GetBonusGameType(int bonusRoom)
        {
            // The cast does not check the value, so an int matching no enum member reaches the
            // default branch.
            switch ((Slot326BonusTypes)bonusRoom)
            {
                case Slot326BonusTypes.BonusMiniGameType:
                case Slot326BonusTypes.FreeSpinsFsCount:
                case Slot326BonusTypes.FreeSpinsFsMul:
                    return ExternalBonusGameType.FreeSpins;
                case Slot326BonusTypes.ReSpinsReSpinCount:
                case Slot326BonusTypes.ReSpinsWinMul:
                case Slot326BonusTypes.ReSpinsSymMul:
                case Slot326BonusTypes.ReSpinsWildChange:
                case Slot326BonusTypes.ReSpinsHoldFS:
                    return ExternalBonusGameType.ReSpins;
                // Three types map to FreeSpins and five to ReSpins; any other value, including
                // out-of-range numbers, throws NotSupportedException.
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
