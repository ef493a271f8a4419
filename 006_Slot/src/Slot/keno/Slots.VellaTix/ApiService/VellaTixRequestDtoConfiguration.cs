/*
 * Sets up the request DTOs for the VellaTix API routes. The "spin" route fills SpinBet from the
 * feature manager and sets an auto GUID, while the four free-spin routes set only the GUID.
 */
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;

namespace TelmeRia.Slot.Slot.VellaTix.ApiService
{
    public class VellaTixRequestDtoConfiguration : MaasRequestDtoConfiguration
    {
        public VellaTixRequestDtoConfiguration(MaasRequestDtoBuilderFactory builderFactory, GameFeatureManager featureManager) 
            : base(builderFactory)
        {
            // The lambda captures featureManager, so FeatureValue is read each time the builder
            // runs, not when this constructor runs.
            DtoForRoute<ZentebexSpinRequestDto>("spin", b => b.Set(dto => dto.SpinBet = featureManager.FeatureValue).SetAutoGuid());
            DtoForRoutes<ZentebexSpinRequestDto>(new[] { "freeSpinSpins", "freeSpinWins", "freeSpinPrize", "freeSpinWilds" }, 
                b => b.SetAutoGuid());
        }
    }
}
