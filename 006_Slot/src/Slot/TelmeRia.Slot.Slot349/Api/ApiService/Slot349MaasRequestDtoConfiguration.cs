/*
 * Sets how the request DTO for each route is filled before it reaches the service calls in
 * Slot349MaasRequestConfiguration. The route names here must match the names used there.
 */
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.Spin;

namespace TelmeRia.Slot.Slot.Slot349.Api.ApiService
{
    public class Slot349MaasRequestDtoConfiguration : MaasRequestDtoConfiguration
    {
        public Slot349MaasRequestDtoConfiguration(MaasRequestDtoBuilderFactory builderFactory,
            GameFeatureManager featureManager) : base(builderFactory)
        {
            // The bet is read from the feature manager's FeatureValue each time the DTO is filled,
            // and a GUID is then generated.
            DtoForRoute<Slot349SpinRequestDto>("spin",
                b => b.Set(
                        dto => { dto.SpinBet = featureManager.FeatureValue; }
                    )
                    .SetAutoGuid());

            // Free spin and respin DTOs get only a generated GUID, with no bet.
            DtoForRoute<Slot349FreeSpinRequestDto>("freeSpin",
                b => b.SetAutoGuid());

            DtoForRoute<Slot349ReSpinRequestDto>("reSpin",
                b => b.SetAutoGuid());
        }
    }
}
