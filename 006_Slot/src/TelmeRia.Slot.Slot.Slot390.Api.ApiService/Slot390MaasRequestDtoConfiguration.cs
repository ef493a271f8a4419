/*
 * Declares how request DTOs are filled for the spin, freeSpin, miniGame and reSpin routes. Every
 * DTO gets an automatic RequestGuid, and spin and miniGame also get one route-specific value.
 */
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot390.Providers;

namespace TelmeRia.Slot.Slot.Slot390.Api.ApiService
{
    public class Slot390MaasRequestDtoConfiguration : MaasRequestDtoConfiguration
    {
        public Slot390MaasRequestDtoConfiguration(MaasRequestDtoBuilderFactory builderFactory, GameFeatureManager featureManager,
                                                  ISlot390MiniGameUserSelectionProvider currentSelectionProvider) :
            base(builderFactory)
        {
            DtoForRoute<Slot390SpinRequestDto>("spin", b =>
            {
                // FeatureValue is read when the setter delegate runs, not when this constructor
                // runs, so the bet reflects the feature manager at request time.
                b.Set(dto => { dto.SpinBet = featureManager.FeatureValue; })
                 .SetAutoGuid();
            });

            DtoForRoute<Slot390FreeSpinRequestDto>("freeSpin", b => { b.SetAutoGuid(); });

            DtoForRoute<Slot390MiniGameRequestDto>("miniGame", b =>
            {
                // The selection is sent as its ToString() text, read when the delegate runs.
                b.Set(dto => { dto.choice = currentSelectionProvider.Selection.ToString(); })
                 .SetAutoGuid();
            });

            DtoForRoute<Slot390ReSpinRequestDto>("reSpin", b => { b.SetAutoGuid(); });
        }
    }
}
