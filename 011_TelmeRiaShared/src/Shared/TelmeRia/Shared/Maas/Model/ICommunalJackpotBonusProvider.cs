/*
 * Contract exposing one read-only CommunalJackpotsBonusModel, a type imported from the social
 * jackpot module namespace.
 */
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;

namespace TelmeRia.Shared.Maas.Model
{
    //Контракт провайдера
    public interface ICommunalJackpotBonusProvider
    {
        CommunalJackpotsBonusModel CommunalJackpotsBonusModel { get; }
    }
}
