/*
 * Fills request DTOs for the spin and freeSpin routes before sending. Spin takes its bet from the
 * feature manager's FeatureValue and gets an automatic GUID, while freeSpin gets only the GUID.
 */
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.Spin;

namespace TelmeRia.Slot.Slot.Slot370.Api.ApiConfiguration
{
    public class Slot370MaasRequestDtoConfiguration : MaasRequestDtoConfiguration
    {
        public Slot370MaasRequestDtoConfiguration(MaasRequestDtoBuilderFactory builderFactory, GameFeatureManager featureManager)
            : base(builderFactory)
        {
            // SPIN
            DtoForRoute<Slot370SpinRequestDto>("spin", b =>
            {
                b.Set(dto =>
                {
                    // FeatureValue is read when this lambda runs, not when the configuration is
                    // constructed.
                    dto.SpinBet = featureManager.FeatureValue;
                }).SetAutoGuid();
            });

            // FREE SPIN
            DtoForRoute<Slot370FreeSpinRequestDto>("freeSpin", b =>
            {
                b.SetAutoGuid();
            });
        }
    }
}
