/*
 * Rebuilds the regular engine's visible symbols from the server's saved game state. The state for
 * the current slot id is fetched through the spin facade. Its last spin result is converted to a
 * spin response, and each view reel's symbol ids are written straight into the engine's
 * force-stopped entities. The hold-scatter controller is then reset and given the same response,
 * so its progress matches the restored reels. A failed fetch yields null, and RestoreViewReels
 * only logs a null response, so neither the reels nor the controller change.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Core;
using ReelsEngine.Components;
using Slots.Common.API.Model.Machine;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;
using Slots.Common.Helpers;
using XLog;

namespace TelmeRia.Slot.Slot.Slot317.HoldScat
{
    internal class Slot317HoldScatViewReelsRestorer
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot317HoldScatViewReelsRestorer));


        private readonly ISpinFacadeProvider _spinFacadeProvider;
        private readonly ICurrentSlotIdStorage _slotIdStorage;
        private readonly Slot317HoldScatRegularEngineProvider _regularEngineProvider;
        private readonly Slot317HoldScatFeatureController _holdScatFeatureController;

        public Slot317HoldScatViewReelsRestorer(ISpinFacadeProvider spinFacadeProvider,
            ICurrentSlotIdStorage slotIdStorage, Slot317HoldScatRegularEngineProvider regularEngineProvider,
            Slot317HoldScatFeatureController holdScatFeatureController)
        {
            _spinFacadeProvider = spinFacadeProvider;
            _slotIdStorage = slotIdStorage;
            _regularEngineProvider = regularEngineProvider;
            _holdScatFeatureController = holdScatFeatureController;
        }

        public async Task<StartGameResponse> GetStateAsync(CancellationToken token)
        {
            StartGameResponse spinResult;

            try
            {
                // The state is requested for whatever slot id the storage holds at call time.
                spinResult = await _spinFacadeProvider.SpinFacade.StateAsync(_slotIdStorage.CurrentSlotId)
                    .WithCancellation(token);
            }
            catch (AppException e)
            {
                // Only AppException is turned into null here; any other exception propagates to
                // the caller.
                Log.Error($"{nameof(GetStateAsync)}() failed", e);
                return null;
            }

            return spinResult;
        }

        public void RestoreViewReels(StartGameResponse response)
        {
            if (response == null)
            {
                Log.Error($"{nameof(RestoreViewReels)}() response is null");
                return;
            }

            // Only lastSpinResult is used, converted to the same response shape that spins
            // produce.
            var spinResponse = SpinResultExtensions.ToSpinResponse(response.lastSpinResult);
            SetViewReels(spinResponse.ViewReels);
            
            // Progress is reset before the response is processed, so processing starts from a
            // cleared state.
            _holdScatFeatureController.ResetProgress();
            _holdScatFeatureController.ProcessResponse(spinResponse);
        }

        public async Task RestoreViewReelsAsync(CancellationToken token)
        {
            // A failed fetch passes null through, which RestoreViewReels logs and ignores.
            RestoreViewReels(await GetStateAsync(token));
        }


        private void SetViewReels(List<List<int>> viewReels)
        {
            IReelEngine engine = _regularEngineProvider.ReelEngine;
            var reelCount = engine.ReelConfig.ReelCount;
            var lines = engine.ReelConfig.LineCount;
            // The component index is looked up on each call rather than cached.
            var drawableIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            // This uses the same row -1 check on reel 0 as the icon operation controller, so both
            // write to the same entity rows.
            var offset = IsFirstLineShifted(engine) ? 1 : 0;

            for (var reel = 0; reel < reelCount; reel++)
            {
                for (var line = 0; line < lines; line++)
                {
                    // viewReels needs at least ReelCount lists of LineCount ids each, or the
                    // indexing throws.
                    var value = viewReels[reel][line];
                    var entity = engine.GetForceStopedEntity(reel, line + offset);
                    // Rows with no force-stopped entity are skipped.
                    entity?.Set(drawableIndex, value);
                }
            }
        }

        private bool IsFirstLineShifted(IReelEngine engine)
        {
            // A missing row -1 on reel 0 means visible rows start at entity row 1.
            return !engine.EntityCache.TryGet(reel: 0, line: -1, out _);
        }
    }
}
