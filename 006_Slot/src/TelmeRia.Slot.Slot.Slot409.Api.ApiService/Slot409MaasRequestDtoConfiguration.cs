/*
 * Fills request DTOs per route before they reach the handlers in Slot409MaasRequestConfiguration.
 * Spin gets its bet and a generated GUID; freeSpin and reSpin only get generated GUIDs.
 */
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.Spin;

namespace TelmeRia.Slot.Slot.Slot409.Api.ApiService {
    public class Slot409MaasRequestDtoConfiguration : MaasRequestDtoConfiguration {

        public Slot409MaasRequestDtoConfiguration(MaasRequestDtoBuilderFactory builderFactory, GameFeatureManager featureManager) : base(builderFactory) {
            // The lambda reads featureManager.FeatureValue each time it runs, so the bet is taken
            // when the DTO is filled, not when this configuration is built.
            DtoForRoute<Slot409SpinRequestDto>("spin", 
                b => b.Set(dto => dto.SpinBet = featureManager.FeatureValue)
                    .SetAutoGuid());
            DtoForRoute<Slot409FreeSpinRequestDto>("freeSpin", b => b.SetAutoGuid().SetAutoGuid());
            DtoForRoute<Slot409ReSpinRequestDto>("reSpin", b => b.SetAutoGuid().SetAutoGuid());
        }
    }
}
