/*
 * Describes how request DTOs are filled for the spin, freeSpin and reSpin routes, using the same
 * route names as the request configuration. Each DTO gets an automatically set GUID; only the spin
 * DTO also gets a bet.
 */
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Slot.Slot.Slot354.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot354.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;

namespace TelmeRia.Slot.Slot.Slot354.Api.ApiService
{
    public class Slot354MaasRequestDtoConfiguration : MaasRequestDtoConfiguration
    {
        public Slot354MaasRequestDtoConfiguration(MaasRequestDtoBuilderFactory builderFactory, GameFeatureManager featureManager)
            : base(builderFactory)
        {
            DtoForRoute<Slot354SpinRequestDto>("spin", b => b
                .Set(dto =>
                {
                    // The lambda captures the feature manager and reads FeatureValue only when it
                    // runs, not when this constructor runs.
                    dto.SpinBet = featureManager.FeatureValue;
                })
                .SetAutoGuid());

            DtoForRoute<Slot354FreeSpinRequestDto>("freeSpin", b => b
                .SetAutoGuid());

            DtoForRoute<Slot354ReSpinRequestDto>("reSpin", b => b
                .SetAutoGuid());
        }
    }
}
