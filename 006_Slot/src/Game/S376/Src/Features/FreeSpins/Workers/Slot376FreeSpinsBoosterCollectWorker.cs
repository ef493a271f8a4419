/*
 * Plays the booster collect step during free spins. It picks a free-spins mode from the info
 * provider, using the previous mode when the spin response carries newly awarded spins. For a
 * power mode without custom progression, it animates that mode's booster zone and then pushes the
 * spin's view reels into the fly progress. Other modes do nothing.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.BoosterZone;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Providers;
using TelmeRia.Slot.Slot.Slot376.Features.Progression.Fly;
using TelmeRia.Slot.Slot.Slot376.Model;
using TelmeRia.Slot.Slot.Slot376.Model.FreeSpins;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Workers
{
    public class Slot376FreeSpinsBoosterCollectWorker : IWorker
    {
        private readonly Slot376FlyProgress _flyProgress;
        private readonly IResponseProvider<Slot376MaasSpinModel> _responseProvider;
        private readonly ISlot376BoosterZoneController _boosterZoneController;
        private readonly ISlot376FreeSpinsInfoProvider _freeSpinsInfoProvider;

        public Slot376FreeSpinsBoosterCollectWorker(Slot376FlyProgress flyProgress, 
            IResponseProvider<Slot376MaasSpinModel> responseProvider,
            ISlot376BoosterZoneController boosterZoneController,
            ISlot376FreeSpinsInfoProvider freeSpinsInfoProvider)
        {
            _flyProgress = flyProgress;
            _responseProvider = responseProvider;
            _boosterZoneController = boosterZoneController;
            _freeSpinsInfoProvider = freeSpinsInfoProvider;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // A nonzero NewFreeSpinCount selects the provider's previous mode, and zero selects
            // the current one. This keeps the collect tied to the mode the spin was played in,
            // even when new spins arrived with it.
            var fsMode = _responseProvider.Current.NewFreeSpinCount != 0
                ? _freeSpinsInfoProvider.GetPreviousMode()
                : _freeSpinsInfoProvider.GetCurrentMode();
            
            // Modes with custom progression show jackpot progress instead, so they skip the
            // booster collect.
            if (fsMode.IsPowerMode && !fsMode.HasCustomProgression)
            {
                // The zone index is EngineMode minus one, the same offset the start, end and
                // recovery workers use. For example, EngineMode 2 animates zone 1. The animation
                // is awaited before the progress update.
                await _boosterZoneController.AnimateBoosterZone(fsMode.EngineMode - 1);
                // The progress update runs only after the zone animation has finished. It is the
                // only call in this method that receives the cancellation token.
                await _flyProgress.SetBoosterProgressAsync(_responseProvider.Current.ViewReels, token);
            }
        }
    }
}
