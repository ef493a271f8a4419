/*
 * Registers each request DTO type under its route name, together with how it is filled. "spin"
 * sets SpinBet from the feature manager's FeatureValue, "playBonusGame" sets pick from the current
 * pick provider, and all three routes get an automatic GUID.
 */
namespace TelmeRia.Slot.Slot.Slot377.Api.ApiService;

using Dto.Spin;
using Dto.FreeSpins;
using Dto.PickBonus;

using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Managers;

using Providers.PickBonus;
 
public class Slot377MaasRequestDtoConfiguration : MaasRequestDtoConfiguration
{
    public Slot377MaasRequestDtoConfiguration(MaasRequestDtoBuilderFactory builderFactory, GameFeatureManager featureManager, ISlot377UserCurrentPickProvider currentPickProvider) : base(builderFactory)
    {
        DtoForRoute<Slot377SpinRequestDto>("spin", b => b.Set(dto => dto.SpinBet = featureManager.FeatureValue).SetAutoGuid());
        DtoForRoute<Slot377FreeSpinRequestDto>("freeSpin", b => b.SetAutoGuid());      
        // The pick is read through the provider inside the lambda, so the value sent is whatever
        // GetUserCurrentPick returns when the builder applies it.
        DtoForRoute<Slot377PickBonusRequestDto>("playBonusGame", b => b.Set(dto => dto.pick = currentPickProvider.GetUserCurrentPick()).SetAutoGuid());
    }
}
