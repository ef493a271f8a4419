using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.PowerPlay;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.Spin;

namespace TelmeRia.Slot.Slot.Slot355.Api.ApiService
{
    public class Slot355MaasRequestDtoConfiguration : MaasRequestDtoConfiguration
    {
        public Slot355MaasRequestDtoConfiguration(MaasRequestDtoBuilderFactory builderFactory,
                                                  GameFeatureManager featureManager) : base(builderFactory)
        {
            DtoForRoute<Slot355SpinRequestDto>("spin",
                                              b => b
                                                  .Set(dto => dto.SpinBet = featureManager.FeatureValue)
                                                  .SetAutoGuid());

            // No bet is set, matching FreeSpinAsync, which takes only the guid.
            DtoForRoute<Slot355FreeSpinRequestDto>("freeSpin",
                                                  b => b
                                                      .SetAutoGuid());

            DtoForRoute<Slot355PowerPlayRequestDto>("powerSpin",
                                                   b => b
                                                       .Set(dto => dto.SpinBet = featureManager.FeatureValue)
                                                       .SetAutoGuid());
        }
    }
}
