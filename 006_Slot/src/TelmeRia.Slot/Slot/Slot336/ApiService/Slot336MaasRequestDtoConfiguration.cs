/*
 * Declares how the request DTOs for the spin, freeSpin and reSpin routes are filled: each one gets
 * an automatic GUID and the current timestamp.
 */
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Spin;

namespace TelmeRia.Slot.Slot.Slot336.ApiService
{
    public class Slot336MaasRequestDtoConfiguration : MaasRequestDtoConfiguration
    {
        public Slot336MaasRequestDtoConfiguration(
            MaasRequestDtoBuilderFactory builderFactory,
            GameFeatureManager featureManager) : base(builderFactory)
        {
            // SpinBet is taken from the feature manager's FeatureValue when the DTO is built; the
            // "!" only silences the nullable warning.
            DtoForRoute<Slot336SpinRequestDto>("spin", b => b.Set(dto => dto.SpinBet = featureManager!.FeatureValue).SetAutoGuid().SetCurrentTimestamp());

            DtoForRoute<Slot336FreeSpinRequestDto>("freeSpin", b => b.SetAutoGuid().SetCurrentTimestamp());

            DtoForRoute<Slot336ReSpinRequestDto>("reSpin", b => b.SetAutoGuid().SetCurrentTimestamp());
        }
    }
}
