/*
 * Declares how request DTOs are filled for the "spin" and "freeSpin" routes. Spin requests take
 * their bet from the feature manager, and both kinds get an automatic request GUID.
 */
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.Spin;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;

namespace TelmeRia.Slot.Slot.Slot376.Api.ApiService
{
    public class Slot376MaasRequestDtoConfiguration : MaasRequestDtoConfiguration
    {
        public Slot376MaasRequestDtoConfiguration(MaasRequestDtoBuilderFactory builderFactory,
            GameFeatureManager featureManager) : base(builderFactory)
        {
            // The lambda captures featureManager, so FeatureValue is read each time the setter
            // runs rather than once here.
            DtoForRoute<Slot376SpinRequestDto>("spin",
                b => b.Set(dto => dto.SpinBet = featureManager.FeatureValue)
                    .SetAutoGuid());
            DtoForRoute<Slot376FreeSpinRequestDto>("freeSpin",
                b => b.SetAutoGuid());
        }
    }
}
