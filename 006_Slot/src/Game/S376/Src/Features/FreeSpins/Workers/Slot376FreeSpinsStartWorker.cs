/*
 * Enters free spins after the start popup, for both a fresh trigger and a retrigger. It switches
 * the engine and icon set to the current mode, and disables won chests. On a fresh entry only, it
 * also resets the win display, hides the base-game progress, and sets the footer counter and
 * free-spin mode. Each mode feature (booster zone, win-lines multiplier counter, jackpot progress)
 * is shown and reset, or hidden, by its own flag. The worker ends with a short fixed wait.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.BoosterZone;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.CustomCounters;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.JackpotsProgression;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Providers;
using TelmeRia.Slot.Slot.Slot376.Features.Progression;
using TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet;
using TelmeRia.Slot.Slot.Slot376.Icons;
using TelmeRia.Slot.Slot.Slot376.Model;
using TelmeRia.Shared.Slot.Footer;
using Monosyne;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Workers
{
    public class Slot376FreeSpinsStartWorker : IWorker
    {
        /// <summary>
        /// This value is passed to GameTimer.Wait as the last step, giving a pause before the first
        /// free spin proceeds.
        /// </summary>
        private const int FreeSpinsStartDelay = 300;
        
        private readonly IEventAggregator _eventAggregator;
        private readonly IFakeReelsController _fakeReelsController;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly ISlot376SpinProgressPanelController _spinProgressPanelController;
        private readonly Slot376SpinReelProgressController _spinReelProgressController;
        private readonly ISpinStopFooter _footer;
        private readonly ISlot376FreeSpinsInfoProvider _freeSpinsInfoProvider;
        private readonly ISlot376BoosterZoneController _boosterZoneController;
        private readonly Slot376ManualProgressionChangeProcessor _progressionChangeProcessor;
        private readonly IResponseProvider<Slot376MaasSpinModel> _responseProvider;
        private readonly Slot376WinLinesMultiplierCounterController _winLinesMultiplierCounterController;
        private readonly ISlot376JackpotUpdateProgress _jackpotUpdateProgressController;
        private readonly IFreeSpinStartPopupController _freeSpinStartPopupController;
        private readonly Slot376IconSwitcher _iconSwitcher;

        public Slot376FreeSpinsStartWorker(
            IEventAggregator eventAggregator,
            IFakeReelsController fakeReelsController,
            IMultiModeSlotSwitcher slotSwitcher,
            ISlot376SpinProgressPanelController spinProgressPanelController,
            Slot376SpinReelProgressController spinReelProgressController,
            ISpinStopFooter footer,
            ISlot376FreeSpinsInfoProvider freeSpinsInfoProvider,
            ISlot376BoosterZoneController boosterZoneController,
            Slot376ManualProgressionChangeProcessor progressionChangeProcessor,
            IResponseProvider<Slot376MaasSpinModel> responseProvider,
            Slot376WinLinesMultiplierCounterController winLinesMultiplierCounterController,
            ISlot376JackpotUpdateProgress jackpotUpdateProgressController,
            IFreeSpinStartPopupController freeSpinStartPopupController,
            Slot376IconSwitcher iconSwitcher)
        {
            _eventAggregator = eventAggregator;
            _fakeReelsController = fakeReelsController;
            _slotSwitcher = slotSwitcher;
            _spinProgressPanelController = spinProgressPanelController;
            _spinReelProgressController = spinReelProgressController;
            _footer = footer;
            _freeSpinsInfoProvider = freeSpinsInfoProvider;
            _boosterZoneController = boosterZoneController;
            _progressionChangeProcessor = progressionChangeProcessor;
            _responseProvider = responseProvider;
            _winLinesMultiplierCounterController = winLinesMultiplierCounterController;
            _jackpotUpdateProgressController = jackpotUpdateProgressController;
            _freeSpinStartPopupController = freeSpinStartPopupController;
            _iconSwitcher = iconSwitcher;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            var fsMode = _freeSpinsInfoProvider.GetCurrentMode();
            
            // The popup is awaited before the engine switch, so the reels change only after the
            // popup task completes.
            await _freeSpinStartPopupController.ShowPopupAsync(token);

            await _slotSwitcher.SwitchAsync(fsMode.EngineMode, token);
            // The icon set follows the same EngineMode used for the engine switch, keeping symbols
            // and engine in step.
            _iconSwitcher.Switch(fsMode.EngineMode);
            _progressionChangeProcessor.DisableWonChests();

            // A null FreeSpinRetrigger means a fresh entry, so the win and counter are set from
            // scratch. On a retrigger the whole block is skipped, and the running win, footer
            // counter and progress state are kept.
            if (_responseProvider.Current?.FreeSpinRetrigger == null)
            {
                _eventAggregator.SendMessageAsync(new DefaultUpdateWinEvent(0));
                _spinProgressPanelController.HideProgressBar();
                _spinReelProgressController.HideReelProgress();
                _spinReelProgressController.ResetByBetProgress();
                _fakeReelsController.UpdateFakeReels();
            
                // The counter shows the current count minus one. For example, a response with
                // current 1 and total 10 sets the footer to 0 of 10.
                _footer.SetFreeSpinsCounter(_responseProvider.Current.CurrentFreeSpinCount - 1, _responseProvider.Current.TotalFreeSpinCount);
                _footer.SetFreeSpinMode(true);
            }
            
            // Each feature block has an else branch that hides its widget, so moving between modes
            // leaves only the widgets of the new mode visible.
            if (fsMode.IsPowerMode)
            {
                // The zone index is EngineMode minus one, matching the end and recovery workers.
                _boosterZoneController.ShowBoosterZone(fsMode.EngineMode - 1);
            }
            else
            {
                _boosterZoneController.HideBoosterZone(fsMode.EngineMode - 1);
            }

            if (fsMode.IsExtendedGridMode)
            {
                // In extended grid mode the counter is shown and its multiplier reset to start the
                // round. Recovery instead restores the saved multiplier.
                _winLinesMultiplierCounterController.Show();
                _winLinesMultiplierCounterController.UpdateCounter();
                _winLinesMultiplierCounterController.ResetMultiplier();
            }
            else
            {
                _winLinesMultiplierCounterController.Hide();
            }

            if (fsMode.HasCustomProgression)
            {
                _jackpotUpdateProgressController.Show();
                // Progressions are reset for a fresh round. Recovery fills them from saved data
                // instead.
                _jackpotUpdateProgressController.ResetAllProgressions();
            }
            else
            {
                _jackpotUpdateProgressController.Hide();
            }
            
            // The token is passed through, so cancelling skips the remaining wait.
            await GameTimer.Wait(FreeSpinsStartDelay, token: token);
        }
    }
}
