/*
 * Describes how request DTOs are filled for the spin and freeSpin routes before their handlers
 * run. Spin gets its bet from the game feature manager plus an automatic GUID, and freeSpin only
 * gets the GUID.
 */
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.Spin;
using TelmeRia.Shared.Managers;

namespace TelmeRia.Slot.Slot.Slot408.Api.ApiService
{
    public class Slot408MaasRequestDtoConfiguration : MaasRequestDtoConfiguration
    {
        public Slot408MaasRequestDtoConfiguration(MaasRequestDtoBuilderFactory builderFactory,
            GameFeatureManager featureManager)
            : base(builderFactory)
        {
            DtoForRoute<Slot408SpinRequestDto>("spin", builder =>
            {
                builder.Set(dto =>
                {
                    // The bet is read inside the lambda, so the value comes from the feature
                    // manager when the builder runs this step, not when the configuration is
                    // constructed.
                    dto.SpinBet = featureManager.FeatureValue;
                }).SetAutoGuid();
            });

            DtoForRoute<Slot408FreeSpinRequestDto>("freeSpin", builder =>
            {
                builder.SetAutoGuid();
            });
        }
    }
}
