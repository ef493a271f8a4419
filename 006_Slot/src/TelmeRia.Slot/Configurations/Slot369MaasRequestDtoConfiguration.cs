/*
 * Tells the request builder how to fill in each route's request DTO before it is sent. "spin" gets
 * its bet from the feature manager plus an automatic GUID, while "freeSpin" and "reSpin" only get
 * the automatic GUID.
 */
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.Spin;
namespace TelmeRia.Slot.Slot.Slot369.Api.Configurations
{
    public class Slot369MaasRequestDtoConfiguration : MaasRequestDtoConfiguration
    {
        public Slot369MaasRequestDtoConfiguration(MaasRequestDtoBuilderFactory builderFactory,
            GameFeatureManager featureManager) : base(builderFactory)
        {
            // The lambda captures featureManager, so FeatureValue is read each time the lambda
            // runs, not once in this constructor.
            DtoForRoute<Slot369SpinRequestDto>("spin",
                b => b.Set(dto=> dto.SpinBet = featureManager.FeatureValue).SetAutoGuid());
            DtoForRoute<Slot369FreeSpinRequestDto>("freeSpin", b => b.SetAutoGuid());
            DtoForRoute<Slot369ReSpinRequestDto>("reSpin", b => b.SetAutoGuid());
        }
    }
}
