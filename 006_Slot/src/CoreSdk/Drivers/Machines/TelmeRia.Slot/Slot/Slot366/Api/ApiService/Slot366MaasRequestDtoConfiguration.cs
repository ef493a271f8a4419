/*
 * Declares how the request DTO for each spin-type route is filled before it is sent. "spin" gets
 * its bet from the feature manager's TotalFeatureValue plus an auto GUID, while "freeSpin" and
 * "reSpin" get only an auto GUID. Each route name must match a route registered in the request
 * configuration.
 */
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.Spin;

namespace TelmeRia.Slot.Slot.Slot366.Api.ApiService
{
    public class Slot366MaasRequestDtoConfiguration: MaasRequestDtoConfiguration
    {
        public Slot366MaasRequestDtoConfiguration(MaasRequestDtoBuilderFactory builderFactory,
            GameFeatureManager featureManager) : base(builderFactory)
        {
            DtoForRoute<Slot366SpinRequestDto>("spin",
                b => b.Set(dto => dto.SpinBet = featureManager.TotalFeatureValue)
                    .SetAutoGuid());

            DtoForRoute<Slot366FreeSpinRequestDto>("freeSpin", b => b.SetAutoGuid());

            DtoForRoute<Slot366ReSpinRequestDto>("reSpin", b => b.SetAutoGuid());
        }
    }
}
