/*
 * Rebuilds the free-spins screen when a game is resumed in the middle of free spins, using the
 * start-game responses instead of a spin response. No popup is shown. It puts the footer into
 * busy-spin and free-spin mode, and sets the win display to the amount already won. It hides the
 * base-game progress, refreshes the fake reels, switches to the current mode's engine, and then
 * restores each mode feature from saved data. Unlike the start worker, it only shows widgets and
 * never hides the ones that do not match the mode.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.BoosterZone;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.CustomCounters;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.JackpotsProgression;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Providers;
using TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet;
using TelmeRia.Slot.Slot.Slot376.Model;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Workers
{
    public class Slot376FreeSpinsRecoveryWorker : IWorker
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IFakeReelsController _fakeReelsController;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly ISlot376SpinProgressPanelController _spinProgressPanelController;
        private readonly Slot376SpinReelProgressController _spinReelProgressController;
        private readonly ISpinStopFooter _footer;
        private readonly ISlot376FreeSpinsInfoProvider _freeSpinsInfoProvider;
        private readonly ISlot376BoosterZoneController _boosterZoneController;
        /// <summary>
        /// This is the generic start-game provider. Here it is read only for FreeSpinsAmount.
        /// </summary>
        private readonly IStartGameResponseProvider _responseProvider;
        private readonly Slot376WinLinesMultiplierCounterController _winLinesMultiplierCounterController;
        /// <summary>
        /// This is the typed start-game model. It supplies the saved green multiplier and the red
        /// jackpot progressions.
        /// </summary>
        private readonly IResponseProvider<Slot376MaasStartGameModel> _startGameResponseProvider;
        private readonly ISlot376JackpotUpdateProgress _jackpotUpdateProgressController;
        private readonly ISocialJackpotItemAnticipationController _socialJackpotItemAnticipationController;

        public Slot376FreeSpinsRecoveryWorker(
            IEventAggregator eventAggregator,
            IFakeReelsController fakeReelsController,
            IMultiModeSlotSwitcher slotSwitcher,
            ISlot376SpinProgressPanelController spinProgressPanelController,
            Slot376SpinReelProgressController spinReelProgressController,
            ISpinStopFooter footer,
            ISlot376FreeSpinsInfoProvider freeSpinsInfoProvider,
            ISlot376BoosterZoneController boosterZoneController,
            IStartGameResponseProvider responseProvider,
            Slot376WinLinesMultiplierCounterController winLinesMultiplierCounterController,
            IResponseProvider<Slot376MaasStartGameModel> startGameResponseProvider,
            ISlot376JackpotUpdateProgress jackpotUpdateProgressController,
            ISocialJackpotItemAnticipationController socialJackpotItemAnticipationController)
        {
            _eventAggregator = eventAggregator;
            _fakeReelsController = fakeReelsController;
            _slotSwitcher = slotSwitcher;
            _spinProgressPanelController = spinProgressPanelController;
            _spinReelProgressController = spinReelProgressController;
            _footer = footer;
            _freeSpinsInfoProvider = freeSpinsInfoProvider;
            _boosterZoneController = boosterZoneController;
            _responseProvider = responseProvider;
            _winLinesMultiplierCounterController = winLinesMultiplierCounterController;
            _startGameResponseProvider = startGameResponseProvider;
            _jackpotUpdateProgressController = jackpotUpdateProgressController;
            _socialJackpotItemAnticipationController = socialJackpotItemAnticipationController;
        }
        
        public async Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToBusySpin();
            // The win display starts from FreeSpinsAmount, the amount already won, rather than
            // zero as in a fresh start. The send is not awaited.
            _eventAggregator.SendMessageAsync(new DefaultUpdateWinEvent(_responseProvider.Current.FreeSpinsAmount));
            _spinProgressPanelController.HideProgressBar();
            _spinReelProgressController.HideReelProgress();
            // The base-game progress is hidden and its by-bet progress reset, the same way the
            // start worker does it for a fresh entry.
            _spinReelProgressController.ResetByBetProgress();
            _fakeReelsController.UpdateFakeReels();

            var fsMode = _freeSpinsInfoProvider.GetCurrentMode();
            // The engine switch is awaited before the footer mode and the feature widgets are set,
            // so they appear on the free-spins engine.
            await _slotSwitcher.SwitchAsync(fsMode.EngineMode, token);

            _footer.SetFreeSpinMode(true);

            if (fsMode.IsPowerMode)
            {
                // The zone index is EngineMode minus one, matching the start and end workers.
                _boosterZoneController.ShowBoosterZone(fsMode.EngineMode - 1);
            }

            if (fsMode.IsExtendedGridMode)
            {
                // The counter gets the saved GreenMultiplier both as its multiplier and as its
                // displayed value. The start worker instead resets the multiplier, because a new
                // round begins at its default.
                _winLinesMultiplierCounterController.SetMultiplier(_startGameResponseProvider.Current.GreenMultiplier);
                _winLinesMultiplierCounterController.UpdateCounter(_startGameResponseProvider.Current.GreenMultiplier);
            }

            if (fsMode.HasCustomProgression)
            {
                _jackpotUpdateProgressController.Show();
                // All jackpot progressions are refilled from the saved red progression data,
                // instead of being reset as in the start worker.
                _jackpotUpdateProgressController.UpdateAllProgressions(_startGameResponseProvider.Current
                    .RedFreeSpinProgression.JackpotsProgression);

                // Anticipation is enabled only when the controller reports mega-jackpot
                // anticipation for the restored progressions. The end worker disables it again
                // when free spins end.
                if (_jackpotUpdateProgressController.IsMegaJackpotAnticipationActive(_startGameResponseProvider.Current
                        .RedFreeSpinProgression.JackpotsProgression))
                {
                    _socialJackpotItemAnticipationController.Enable();
                }
            }
        }
    }
}
