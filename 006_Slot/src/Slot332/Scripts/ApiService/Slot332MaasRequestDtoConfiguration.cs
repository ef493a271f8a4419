/*
 * Fills the outgoing request DTOs by route name. "spin" gets the bet from
 * GameFeatureManager.FeatureValue, and both "spin" and "freeSpin" get an automatic GUID. The route
 * names must match those in Slot332MaasRequestConfiguration.
 */
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot332.ApiService
{
    public class Slot332MaasRequestDtoConfiguration : MaasRequestDtoConfiguration
    {
        public Slot332MaasRequestDtoConfiguration(MaasRequestDtoBuilderFactory builderFactory, GameFeatureManager featureManager) : base(builderFactory)
        {
            DtoForRoute<Slot332SpinRequestDto>("spin", b => b.Set(dto => dto.SpinBet = featureManager.FeatureValue).SetAutoGuid());
            
            DtoForRoute<Slot332FreeSpinRequestDto>("freeSpin", b => b.SetAutoGuid());
        }
    }
}
