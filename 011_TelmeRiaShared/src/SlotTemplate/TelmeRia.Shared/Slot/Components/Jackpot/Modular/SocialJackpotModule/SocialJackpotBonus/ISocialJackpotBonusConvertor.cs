/*
 * Converts a CommunalJackpotsBonusMessage from the API feature model into a
 * CommunalJackpotsBonusModel in one call.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus
{
    using Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;
    using Slots.Common.API.Model.Machine.Features;

    public interface ISocialJackpotBonusConvertor
    {
        CommunalJackpotsBonusModel ConvertObject(CommunalJackpotsBonusMessage obj);
    }
}
