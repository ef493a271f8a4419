/*
 * Classifies a bonus room number by casting it to Slot326BonusTypes. The three main-bonus variants
 * map to free spins, the five prize-bonus variants map to a minigame, and any other value throws
 * NotSupportedException.
 */
namespace TelmeRia.Slot.Slot.Slot353.ResponseProviders
{
    using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
    using TelmeRia.Slot.Slot.Slot326.ResponseProviders;
    using Slots.Common.ExternalBonus;
    using System;

    public class Slot353BonusGameTypeProvider : ISlotBonusGameTypeProvider
    {
        public ExternalBonusGameType GetBonusGameType(int bonusRoom)
        {
            Slot326BonusTypes slot326BonusTypes = (Slot326BonusTypes) bonusRoom;
            if (((slot326BonusTypes == Slot326BonusTypes.MainBonusStandard) || (slot326BonusTypes == Slot326BonusTypes.MainBonusParticipantExternalRoom)) || (slot326BonusTypes == Slot326BonusTypes.MainBonusParticipantRoom))
            {
                return ExternalBonusGameType.Freespins;
            }
            if ((((slot326BonusTypes == Slot326BonusTypes.PrizeBonusStandard) || (slot326BonusTypes == Slot326BonusTypes.PrizeBonusParticipantExternalRoom)) || ((slot326BonusTypes == Slot326BonusTypes.PrizeBonusParticipantRoom) || (slot326BonusTypes == Slot326BonusTypes.PrizeBonus1))) || (slot326BonusTypes == Slot326BonusTypes.PrizeBonusParticipantQuest))
            {
                return ExternalBonusGameType.Minigame;
            }
            // Values outside both groups end here, including numbers with no enum member, since
            // the cast does not check them.
            throw new NotSupportedException();
        }
    }
}
