using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using TelmeRia.Slot.Slot.Slot277.ResponseProvider;
using Slots.Common.ExternalBonus;

namespace TelmeRia.Slot.Slot.VellaTix
{
    public class VellaTixBonusGameTypeProvider : ISlotBonusGameTypeProvider
    {
        public ExternalBonusGameType GetBonusGameType(int bonusRoom)
        {
            return (Slot277BonusTypes)bonusRoom switch
            {
                Slot277BonusTypes.JackpotBonusRoom => ExternalBonusGameType.VellaTixJackpotBonus,
                Slot277BonusTypes.FreeSpinsBonusRoom => ExternalBonusGameType.VellaTixFreeSpinsBonus,
                Slot277BonusTypes.SuperBonusRoom => ExternalBonusGameType.VellaTixSuperBonus,
                _ => throw new System.NotSupportedException()
            };
        }
    }
}
