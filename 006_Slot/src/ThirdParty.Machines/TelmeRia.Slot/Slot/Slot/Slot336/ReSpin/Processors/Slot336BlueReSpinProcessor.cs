/*
 * Drives one step of the blue re-spin. Counters come from the start-game response during recovery
 * and from the latest spin response otherwise. Sticky icons are settled first, then the view reels
 * are switched, and the counter display is refreshed only if some counter changed. The counter
 * controller, sticky icon processor and reels switcher are shared collaborators, so the order here
 * is the order in which their effects run.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot320.Response;
using TelmeRia.Slot.Slot.Slot336.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.Model.StartGame;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Counter;
using TelmeRia.Slot.Slot.Slot336.Sticky;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.Processors
{
    public class Slot336BlueReSpinProcessor : ISlot336ReSpinProcessor
    {
        public string ReSpinType { get; }
        
        private readonly Slot320MovedPositionViewReelsSwitcher _viewReelsSwitcher;
        private readonly ISlot336StickyIconProcessor _stickyIconProcessor;
        private readonly IResponseProvider<Slot336MaasStartGameModel> _startGameResponseProvider;
        private readonly IResponseProvider<Slot336MaasSpinModel> _spinResponseProvider;
        private readonly Slot336ReSpinCounterController _reSpinCounterController;

        public Slot336BlueReSpinProcessor(string reSpinType,
            Slot320MovedPositionViewReelsSwitcher viewReelsSwitcher,
            ISlot336StickyIconProcessor stickyIconProcessor,
            IResponseProvider<Slot336MaasStartGameModel> startGameResponseProvider,
            IResponseProvider<Slot336MaasSpinModel> spinResponseProvider,
            Slot336ReSpinCounterController reSpinCounterController)
        {
            ReSpinType = reSpinType;
            _viewReelsSwitcher = viewReelsSwitcher;
            _stickyIconProcessor = stickyIconProcessor;
            _startGameResponseProvider = startGameResponseProvider;
            _spinResponseProvider = spinResponseProvider;
            _reSpinCounterController = reSpinCounterController;
        }
        
        public async Task ProcessAsync(CancellationToken token, bool isRecovery)
        {
            // Recovery reads the start-game model and a normal step reads the current spin model;
            // both expose the same ReSpinCounters shape.
            var counters = isRecovery
                ? _startGameResponseProvider.Current.ReSpinCounters
                : _spinResponseProvider.Current.ReSpinCounters;
            
            // Sticky icons are awaited first, so the reel switch and counter updates start only
            // after that processing finishes. The first argument is passed as true.
            await _stickyIconProcessor.ProcessStickyIconsAsync(true, isRecovery, token);
            
            _viewReelsSwitcher.Switch();
            // When no counter changed, the method returns right after the switch, with no
            // animation and no delay.
            if (_reSpinCounterController.IsAnyReSpinCounterUpdated(counters))
            {
                _reSpinCounterController.UpdateAnimation(counters);
                _reSpinCounterController.SetCounter(counters);
                
                // A fixed wait of 1000, cancellable through the token, holds the flow after the
                // counter animation and value are applied.
                await GameTimer.Wait(1000, null, token);
            }
        }

        /// <summary>
        /// Icon removal is delegated entirely to the sticky icon processor.
        /// </summary>
        public void RemoveIcons()
        {
            _stickyIconProcessor.RemoveIcons();
        }
    }
}
