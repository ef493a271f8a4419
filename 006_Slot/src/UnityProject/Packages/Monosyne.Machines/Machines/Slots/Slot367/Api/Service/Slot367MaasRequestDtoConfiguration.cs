/*
 * Fills the request DTO for each route. "spin" gets its bet from the feature manager's
 * `FeatureValue` plus an automatically set GUID. "freeSpin" and "reSpin" get only the GUID.
 */
using TelmeRia.Slot.Slot.Slot367.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.Spin;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;

namespace TelmeRia.Slot.Slot.Slot367.Api.ApiService
{
    public class Slot367MaasRequestDtoConfiguration : MaasRequestDtoConfiguration
    {
        public Slot367MaasRequestDtoConfiguration(
            MaasRequestDtoBuilderFactory builderFactory,
            GameFeatureManager featureManager) :
            base(builderFactory)
        {
            DtoForRoute<Slot367SpinRequestDto>("spin", b =>
            {
                // The bet is taken from the game feature manager rather than from the caller.
                b.Set(dto => dto.SpinBet = featureManager.FeatureValue)
                    .SetAutoGuid();
            });
            
            DtoForRoute<Slot367FreeSpinRequestDto>("freeSpin", b =>
            {
                b.SetAutoGuid();
            });
            
            DtoForRoute<Slot367ReSpinRequestDto>("reSpin", b =>
            {
                b.SetAutoGuid();
            });
        }
    }
}
