/*
 * Registers per-route request DTO setup: "spin" requests take their bet from the feature manager
 * and get an auto GUID, while "freeSpin" requests get only the auto GUID.
 */
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot361.Api.ApiService
{
    public class Slot361MaasRequestDtoConfiguration : MaasRequestDtoConfiguration
    {
        public Slot361MaasRequestDtoConfiguration(MaasRequestDtoBuilderFactory builderFactory, GameFeatureManager featureManager) : base(builderFactory)
        {
            DtoForRoute<Slot361SpinRequestDto>("spin", b => b.Set(dto =>
            {
                // FeatureValue is read each time this lambda runs, not when the configuration is
                // constructed.
                dto.SpinBet = featureManager.FeatureValue;
            })
            .SetAutoGuid());

            DtoForRoute<Slot361FreeSpinRequestDto>("freeSpin", b => b.SetAutoGuid());
        }
    }
}
