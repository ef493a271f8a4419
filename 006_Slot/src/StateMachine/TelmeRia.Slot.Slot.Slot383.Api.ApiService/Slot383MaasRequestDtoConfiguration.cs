/*
 * Sets up how request DTOs are built for the spin and free-spin routes, using the same route names
 * as the request configuration.
 */
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin;

namespace TelmeRia.Slot.Slot.Slot383.Api.ApiService;

public class Slot383MaasRequestDtoConfiguration : MaasRequestDtoConfiguration
{
    public Slot383MaasRequestDtoConfiguration(MaasRequestDtoBuilderFactory builderFactory, GameFeatureManager featureManager) :
        base(builderFactory)
    {
        DtoForRoute<Slot383SpinRequestDto>("spin", b => b
            .Set(dto => dto.SpinBet = featureManager.FeatureValue)
            .SetAutoGuid());
        
        DtoForRoute<Slot383FreeSpinRequestDto>("freeSpin", b => b
            .SetAutoGuid());
    }
}
