/*
 * Updates the respin display after each respin response. ProcessAsync sets the counter, processes
 * the sticky icons, refreshes the locked rows and the top wheel from the same locked-zone data,
 * and then switches the view reels, in that order. Animations are turned off during recovery and
 * on the spin that starts the respins.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot320.Response;
using TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Sticky;
using TelmeRia.Slot.Slot.Slot354.Model.Spin;
using TelmeRia.Slot.Slot.Slot354.Model.StartGame;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin
{
    internal class Slot354ReSpinProcessor: ISlot354ReSpinProcessor
    {
        private const int CounterDelay = 1000;

        private readonly Slot320MovedPositionViewReelsSwitcher _viewReelsSwitcher;
        private readonly ISlot354StickyIconProcessor _stickyIconProcessor;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot354ReSpinCounterController _reSpinCounterController;
        private readonly Slot354LockedZonesController _lockedZonesController;
        private readonly Slot354TopWheelController _topWheelController;
        private readonly IResponseProvider<Slot354MaasSpinModel> _responseProviderMaas;
        private readonly IResponseProvider<Slot354MaasStartGameModel> _responseProviderMaasStartGame;
        private readonly IResponseCondition<SpinResponse> _isReSpinStart;
        private readonly IFramePulse _framePulse;

        public Slot354ReSpinProcessor(
            Slot320MovedPositionViewReelsSwitcher viewReelsSwitcher,
            ISlot354StickyIconProcessor stickyIconProcessor,
            IResponseProvider<SpinResponse> responseProvider,
            Slot354ReSpinCounterController reSpinCounterController,
            Slot354LockedZonesController lockedZonesController,
            Slot354TopWheelController topWheelController,
            IResponseProvider<Slot354MaasSpinModel> responseProviderMaas,
            IResponseProvider<Slot354MaasStartGameModel> responseProviderMaasStartGame,
            IConditionProvider conditionProvider,
            IFramePulse framePulse)
        {
            _viewReelsSwitcher = viewReelsSwitcher;
            _stickyIconProcessor = stickyIconProcessor;
            _responseProvider = responseProvider;
            _reSpinCounterController = reSpinCounterController;
            _lockedZonesController = lockedZonesController;
            _topWheelController = topWheelController;
            _responseProviderMaas = responseProviderMaas;
            _responseProviderMaasStartGame = responseProviderMaasStartGame;
            _framePulse = framePulse;

            // Tests a current and previous spin response to decide whether this spin starts the
            // respins. ProcessAsync uses it to turn animations off on that spin.
            _isReSpinStart = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpinsStart");
        }
        
        /// <inheritdoc />
        public async Task ProcessAsync(CancellationToken token, bool isRecovery)
        {
            _reSpinCounterController.SetCounter(_responseProvider.Current.ReSpinCount);
            // The first argument is true only for a normal respin that is not the first one, and
            // isRecovery is also passed through.
            await _stickyIconProcessor.ProcessStickyIconsAsync(!isRecovery && !_isReSpinStart.IsSatisfied(_responseProvider.Current, _responseProvider.Previous), isRecovery, token);
            // Falls back to the start-game model's locked zones when no Maas spin model exists.
            var lockedZones = _responseProviderMaas.Current != null ? 
                _responseProviderMaas.Current.LockedZones : _responseProviderMaasStartGame.Current.LockedZones;
            // Locked rows animate only outside recovery and not on the respin start. Otherwise
            // they hide instantly.
            await _lockedZonesController.UpdateLockedZonesAsync(lockedZones, token, 
                !_isReSpinStart.IsSatisfied(_responseProvider.Current, _responseProvider.Previous) && !isRecovery);
            await _topWheelController.UpdateAsync(lockedZones, token, isRecovery);
            // Runs only after the counter, sticky icon, locked-zone and top-wheel steps above have
            // finished.
            _viewReelsSwitcher.Switch();
        }
    }
}
