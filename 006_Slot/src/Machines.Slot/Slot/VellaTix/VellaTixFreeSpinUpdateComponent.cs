/*
 * Extends Slot277 free-spin setup by overwriting the multiplier on the current spin response.
 * After the base setup, the first multiplier feature is set to 7 when the shared "NextRoute" value
 * is "freeSpinWilds", and to 0 otherwise.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.FreeSpins;
using TelmeRia.Slot.Slot.Slot277.FreeSpins;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.VellaTix
{
    public class VellaTixFreeSpinUpdateComponent : Slot277FreeSpinsModeComponent
    {
        private readonly IRequestRouteService _routeProvider;
        private readonly ISlotSharedDataStorage _responseStorage;

        public VellaTixFreeSpinUpdateComponent(
            IResponseProvider<SpinResponse> spinResponseProvider,
            Slot277FreeSpinsConfig freeSpinsConfig,
            IRequestRouteService routeProvider,
            ISlotSharedDataStorage responseStorage)
            : base(spinResponseProvider, freeSpinsConfig)
        {
            _routeProvider = routeProvider;
            _responseStorage = responseStorage;
        }

        protected override void SetupFreeSpins(int fsMode)
        {
            // Base setup runs first, so the multiplier written below replaces anything it set.
            base.SetupFreeSpins(fsMode);
            var multiplier = 0;

            // Only an exact match on the stored string selects 7; a missing value leaves 0.
            if (_responseStorage.Get<string>("NextRoute") == "freeSpinWilds")
            {
                multiplier = 7;
            }
            
            // Current is dereferenced without a check, so a spin response must exist before setup.
            // With no multiplier feature, nothing is changed.
            MultiplierMessageItem muliplierFeature = _spinResponseProvider.Current.GetMultiplierFeature().FirstOrDefault();
            if (muliplierFeature != null)
            {
                muliplierFeature.MultiplierValue = multiplier;
            }
        }
    }
}
