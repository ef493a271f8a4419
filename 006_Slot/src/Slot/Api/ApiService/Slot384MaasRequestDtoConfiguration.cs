/*
 * Registers how the request body for each of three API routes ("spin", "freeSpin",
 * "selectFreeSpinMode") is filled before it is sent. Spin requests take their bet from the feature
 * manager's current value, free-spin-mode selection requests carry the player's chosen mode, and
 * all three routes get an automatic GUID.
 */
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot384.Providers.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot384.Api.ApiService
{
    public class Slot384MaasRequestDtoConfiguration : MaasRequestDtoConfiguration
    {
        private readonly ISlot384FreeSpinSelectionProvider _currentSelectionProvider;

        public Slot384MaasRequestDtoConfiguration(MaasRequestDtoBuilderFactory builderFactory,
            GameFeatureManager featureManager,
            ISlot384FreeSpinSelectionProvider currentSelectionProvider) : base(builderFactory)
        {
            _currentSelectionProvider = currentSelectionProvider;
            DtoForRoute<Slot384SpinRequestDto>("spin", b => b
                .Set(dto => dto.SpinBet = featureManager.FeatureValue)
                .SetAutoGuid());
            DtoForRoute<Slot384FreeSpinRequestDto>("freeSpin", b => b
                .SetAutoGuid());
            DtoForRoute<Slot384FreeSpinSelectionRequestDto>("selectFreeSpinMode", b => b
                .Set(dto => dto.choice = currentSelectionProvider.UserSelection.ToString())
                .SetAutoGuid());
        }
    }
}
