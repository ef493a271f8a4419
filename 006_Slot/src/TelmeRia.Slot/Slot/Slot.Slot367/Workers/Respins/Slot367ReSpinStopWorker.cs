/*
 * Finishes each respin after the reels stop. Outside BothLions mode it plays trail animations and
 * starts the pot hit. In every mode it updates the counter from the current response. It then runs
 * the pot hit, a short delayed reel clean and sticky icon processing together, and returns their
 * combined task wrapped with the token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot290;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot367.Features;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using TelmeRia.Slot.Slot.Slot367.Features.Respins;
using TelmeRia.Slot.Slot.Slot367.Model;
using Monosyne;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot367.Workers.Respins
{
    public class Slot367ReSpinStopWorker : IWorker
    {
        /// <summary>
        /// Small wait before the reels are cleaned, so sticky icon processing has already begun
        /// when the clean happens.
        /// </summary>
        private const int Delay = 50;
        
        private readonly Slot367ReSpinReelStateController _reSpinsReelStateController;
        private readonly ISlot367StickyIconProcessor _stickyIconProcessor;
        private readonly Slot367PotController _potController;
        private readonly Slot367TrailController _trailController;
        private readonly Slot367ReSpinCounterController _reSpinCounterController;
        private readonly IResponseProvider<Slot367MaasSpinModel> _responseProvider;
        private readonly IFramePulse _framePulse;

        public Slot367ReSpinStopWorker(
            Slot367ReSpinReelStateController reSpinsReelStateController, 
            ISlot367StickyIconProcessor stickyIconProcessor, 
            Slot367PotController potController,
            Slot367TrailController trailController,
            Slot367ReSpinCounterController reSpinCounterController,
            IResponseProvider<Slot367MaasSpinModel> responseProvider,
            IFramePulse framePulse)
        {
            _reSpinsReelStateController = reSpinsReelStateController;
            _stickyIconProcessor = stickyIconProcessor;
            _potController = potController;
            _trailController = trailController;
            _reSpinCounterController = reSpinCounterController;
            _responseProvider = responseProvider;
            _framePulse = framePulse;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            // Starts out completed, so in BothLions mode WhenAll has no pot work to wait on.
            Task potHitTask = Task.CompletedTask;
            if(_responseProvider.Current.RespinMode != Slot367RespinMode.BothLions)
            {
                // Trails start synchronously before the pot hit task is created.
                _trailController.PlayTrailAnimations();
                potHitTask = _potController.GetHitActionAsync(token);            
            }

            // The counter is updated in every mode, before any of the combined tasks are awaited.
            _reSpinCounterController.SetCounter(_responseProvider.Current.ReSpinCount);

            // The method is not async, so the combined task goes straight back to the caller. All
            // three tasks are already running when WhenAll is called, and ProcessStickyIconsAsync
            // is given false for both flags.
            return Task.WhenAll(
                potHitTask,
                CleanReelsWithDelay(token),
                _stickyIconProcessor.ProcessStickyIconsAsync(false, false, token)).WithCancellation(token);
        }
        
        private async Task CleanReelsWithDelay(CancellationToken token)
        {
            await GameTimer.Wait(Delay, _framePulse, token);
            _reSpinsReelStateController.CleanReels();
        }
    }
}
