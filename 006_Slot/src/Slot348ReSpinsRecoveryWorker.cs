/*
 * Rebuilds re-spin state from the current and start-game responses, following the begin worker
 * without its transition effects. It resets the win display, announces the start, updates
 * progress, switches to re-spins, clears the reels, sets the indicator and idles the genie. It
 * then restores the cash icons on the start-game response's view reels instead of placing trigger
 * icons. Unlike the begin worker, it always sends the reset event, does not clear overlapping or
 * walking icons, and ends without a closing wait.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Slot.Slot348.Genie;
using TelmeRia.Slot.Slot.Slot348.FreeSpins;
using TelmeRia.Slot.Slot.Slot348.Progress;
using TelmeRia.Slot.Slot.Slot348.Progress.Events;
using TelmeRia.Slot.Slot.Slot348.Progress.Panel;
using TelmeRia.Slot.Slot.Slot348.ReSpins.StickyIcons;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using Slots.Common;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot348.ReSpins.Workers
{
    internal class Slot348ReSpinsRecoveryWorker : IWorker
    {
        private readonly Slot348ReSpinStickyIconsController _iconsController;
        private readonly IResponseProvider<SpinResponse>    _responseProvider;
        private readonly ISlot348IndicatorController        _indicatorController;
        private readonly ISlotSwitcherController            _switcherController;
        private readonly ISpinProgressController            _progressController;
        private readonly Slot348GenieController             _genieAnimController;
        private readonly Slot348ReelsModifier               _reelsModifier;
        private readonly IEventAggregator                   _eventAggregator;

        public Slot348ReSpinsRecoveryWorker(ISlotSwitcherController                 switcherController,
                                            ISpinProgressController                 progressController,
                                            Slot348ReSpinStickyIconsController      iconsController,
                                            ISlot348IndicatorController             indicatorController,
                                            IResponseProvider<SpinResponse>         responseProvider,
                                            IEventAggregator                        eventAggregator,
                                            Slot348ReelsModifier                    reelsModifier,
                                            Slot348GenieController                  genieAnimController)
        {
            _switcherController = switcherController;
            _progressController = progressController;
            _iconsController = iconsController;
            _indicatorController = indicatorController;
            _responseProvider = responseProvider;
            _eventAggregator = eventAggregator;
            _reelsModifier = reelsModifier;
            _genieAnimController = genieAnimController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Always the reset event here, whatever the free-spin count; the send is not awaited.
            _eventAggregator.SendMessageAsync(new Slot348ReSpinResetWinEvent());
            _eventAggregator.SendMessage<Start>();
            // Awaited before the mode switch, in the same order as the begin worker.
            await _progressController.UpdateStateAsync(token, true);
            _switcherController.SwitchToReSpins();
            // The reels are cleared before icons are restored, so the restored icons are placed
            // onto emptied reels.
            _reelsModifier.ClearReels();
            InitIndicator();
            // The genie is idled after the indicator is set, whereas the begin worker idles it
            // first.
            _genieAnimController.OnIdleGenie();
            // Restoring icons is the last step, so the worker completes only when every restored
            // icon is added or its creation is cancelled.
            await _iconsController.RestoreIconsAsync(token);
        }

        /// <summary>
        /// Same indicator setup as the begin worker: re-spin mode first, then the current
        /// ReSpinCount.
        /// </summary>
        private void InitIndicator()
        {
            _indicatorController.ToReSpins();
            _indicatorController.UpdateReSpinsCounter(_responseProvider.Current.ReSpinCount);
        }
    }
}
