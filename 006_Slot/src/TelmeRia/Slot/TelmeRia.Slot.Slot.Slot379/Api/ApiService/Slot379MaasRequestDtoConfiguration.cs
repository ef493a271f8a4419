/*
 * Fills request DTOs for the spin and freeSpin routes before Slot379MaasRequestConfiguration hands
 * them to the service. Route names here must match those registered there, or the DTOs are not
 * filled.
 */
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.Spin;

namespace TelmeRia.Slot.Slot.Slot379.Api.ApiService
{
    public class Slot379MaasRequestDtoConfiguration : MaasRequestDtoConfiguration
    {
        public Slot379MaasRequestDtoConfiguration(MaasRequestDtoBuilderFactory builderFactory, GameFeatureManager featureManager) : base(builderFactory)
        {
            DtoForRoute<Slot379SpinRequestDto>("spin", b =>
            {
                // The bet is read from featureManager.FeatureValue when the DTO is set, not when
                // this constructor runs; SetAutoGuid supplies RequestGuid.
                b.Set(dto => dto.SpinBet = featureManager.FeatureValue).SetAutoGuid();
            });
            
            DtoForRoute<Slot379FreeSpinRequestDto>("freeSpin", b =>
            {
                // Free spins carry no bet, so only the GUID is set.
                b.SetAutoGuid();
            });
        }
    }
}
