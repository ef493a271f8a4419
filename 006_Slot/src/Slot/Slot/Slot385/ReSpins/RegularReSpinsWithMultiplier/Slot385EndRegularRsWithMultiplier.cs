/*
 * Finishes a round of regular re-spins with a multiplier and returns the slot to free spins or the
 * base game. ProcessAsync runs one fixed sequence. It closes the counter panel and spins the bonus
 * reel. Then it reads the cash-icon win and the bonus-reel multiplier and hands them to the
 * end-of-re-spins win processor. It updates the footer and total win, shows the end popup and
 * switches slot mode and music. Last, it sends the re-spin end and win events. Restoring the
 * hold-scatter view reels starts early and runs beside the win display and popup, and is awaited
 * only before the slot switch.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Shared.Slot.SlotMode;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Slot.Slot.Slot305;
using TelmeRia.Slot.Slot.Slot305.Sounds;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Slot.Slot317.HoldScat;
using TelmeRia.Slot.Slot.Slot317.ReSpins;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpins.BonusReel;
using TelmeRia.Slot.Slot.Slot385.IconExtractor;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.Highlight;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.WinProcessors;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Helpers;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier
{
    internal class Slot385EndRegularRsWithMultiplier : IEndReSpinsProcessor
    {
        private readonly ISlot385HighlightFrameController _highlightFrameController;
        private readonly ISlot356EndReSpinsWinProcessor _winProcessor;
        private readonly Slot356RsReelEnginesController _reelEnginesController;
        private readonly IFramePulse _framePulse;
        private readonly ISpinStopFooter _footer;
        private readonly ISlot280TotalWinAnimator _totalWinAnimator;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot317RegularConfig _regularConfig;
        private readonly Slot356SlotSwitcherConfig _switcherConfig;
        private readonly ISlotSwitcherControllerWithModes _slotSwitcher;
        private readonly ISlot317StickyIconRendererController _stickyController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IReSpinsEndPopupController _endPopupController;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly Slot305GameMusicController _musicController;
        private readonly ISlot137RespinCounterPanel _counterPanel;
        private readonly Slot317HoldScatViewReelsRestorer _holdScatViewReelsRestorer;
        private readonly Slot385BonusReelController _bonusReelController;
        private readonly Slot385IconsExtractor _iconsExtractor;
        private readonly DefaultModeEnginesProvider _modeEnginesProvider;
        private readonly IActiveJackpotPanelController _jackpotPanel;
        /// <summary>
        /// Looked up once by name in the constructor; IsSatisfied is queried again at each decision
        /// point in ProcessAsync rather than cached.
        /// </summary>
        private readonly ICondition _freeSpinsActiveCondition;

        public string ReSpinsType { get; }

        public Slot385EndRegularRsWithMultiplier(
            string reSpinsType,
            ISlot385HighlightFrameController highlightFrameController,
            ISlot356EndReSpinsWinProcessor winProcessor,
            Slot356RsReelEnginesController reelEnginesController,
            IFramePulse framePulse, 
            ISpinStopFooter footer, 
            ISlot280TotalWinAnimator totalWinAnimator, 
            IEventAggregator eventAggregator, 
            Slot317RegularConfig regularConfig, 
            Slot356SlotSwitcherConfig switcherConfig, 
            ISlotSwitcherControllerWithModes slotSwitcher,
            ISlot317StickyIconRendererController stickyController,
            IResponseProvider<SpinResponse> responseProvider,
            IReSpinsEndPopupController endPopupController,
            ISlotStateProvider slotStateProvider,
            Slot305GameMusicController musicController,
            ISlot137RespinCounterPanel counterPanel, 
            Slot317HoldScatViewReelsRestorer holdScatViewReelsRestorer,
            Slot385BonusReelController bonusReelController,
            Slot385IconsExtractor iconsExtractor,
            DefaultModeEnginesProvider modeEnginesProvider,
            IConditionProvider conditionProvider,
            IActiveJackpotPanelController jackpotPanel)
        {
            _highlightFrameController = highlightFrameController;
            _winProcessor = winProcessor;
            _reelEnginesController = reelEnginesController;
            _framePulse = framePulse;
            _footer = footer;
            _totalWinAnimator = totalWinAnimator;
            _eventAggregator = eventAggregator;
            _regularConfig = regularConfig;
            _switcherConfig = switcherConfig;
            _slotSwitcher = slotSwitcher;
            _stickyController = stickyController;
            _responseProvider = responseProvider;
            _endPopupController = endPopupController;
            _slotStateProvider = slotStateProvider;
            _musicController = musicController;
            _counterPanel = counterPanel;
            _holdScatViewReelsRestorer = holdScatViewReelsRestorer;
            _bonusReelController = bonusReelController;
            _iconsExtractor = iconsExtractor;
            _modeEnginesProvider = modeEnginesProvider;
            _jackpotPanel = jackpotPanel;
            ReSpinsType = reSpinsType;
            _freeSpinsActiveCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpinsActive");
        }

        public async Task ProcessAsync(CancellationToken token)
        {
            // The response is read before the cancellation check, so the same response object
            // feeds every amount computed below.
            var spinResponse = _responseProvider.Current;
            token.ThrowIfCancellationRequested();

            // Swaps the regular re-spin engines to their empty icon before the closing animations,
            // while the bonus reel and win processing still follow.
            _reelEnginesController.SetEmptyIconForRegularRsEngines();
            
            // The counter panel's completion action is played through the frame pulse and fully
            // awaited before the bonus reel spins.
            await _framePulse.StartActionAsync(_counterPanel.GetCompleteAction(), token)
                .WithCancellation(token);

            // Must finish before GetBonusReelMultiplier is read at the next steps, since the
            // multiplier comes from the reel's final stop.
            await _bonusReelController.SpinBonusReelAsync(token).WithCancellation(token);

            var viewReels = _modeEnginesProvider.ViewReels;
            // Reads the cash-icon total from the mode engines' current view reels after the bonus
            // reel has stopped.
            var cashFromCoins = _iconsExtractor.GetWinFromCashIconsWithMultiplier(viewReels);
            // In free spins this is the free-spins amount minus this spin's win, e.g.
            // FreeSpinsAmount 500 and WinAmount 200 give 300; outside free spins it is 0.
            var win = _freeSpinsActiveCondition.IsSatisfied()
                ? spinResponse.FreeSpinsAmount - spinResponse.WinAmount
                : 0;
            var multiplierFromBonusReel = _bonusReelController.GetBonusReelMultiplier();
            // Started without awaiting so the reels restore while wins and the popup play; the
            // task is awaited after the popup, before the slot switch.
            var restoreTask = _holdScatViewReelsRestorer.RestoreViewReelsAsync(token);
            _musicController.StopAllMusicWithFade();
            // Receives the cash total, the amount from the free-spins subtraction above and the
            // bonus-reel multiplier; the footer and total win are updated only after it completes.
            await _winProcessor.ProcessAsync(cashFromCoins, win, multiplierFromBonusReel, token);
            _footer.ToBusySpin();
            _footer.SetReSpinMode(false);
            // Shows the running free-spins amount while free spins are active, otherwise only this
            // spin's win amount.
            _totalWinAnimator.UpdateTotalWin(_freeSpinsActiveCondition.IsSatisfied()
                ? spinResponse.FreeSpinsAmount
                : spinResponse.WinAmount);
            
            // Delays by the configured winbox update delay before the hard music stop, giving the
            // fade started earlier time to run.
            await GameTimer.Wait(_regularConfig.WinboxUpdateDelay, _framePulse, token)
                .WithCancellation(token);
            _musicController.StopAllMusic();

            await _endPopupController.ShowPopupAsync(token).WithCancellation(token);
            // Highlight frames are removed only after the end popup closes, so they stay visible
            // behind it.
            _highlightFrameController.RemoveAll();
            // Waits for the view-reel restore started earlier; switching slot mode before it
            // completes could show unrestored reels.
            await restoreTask.WithCancellation(token);
            
            // Returns to free spins with its music when they are active; otherwise it switches to
            // the regular mode and restarts base-game music only during autospins.
            if (_freeSpinsActiveCondition.IsSatisfied())
            {
                _slotSwitcher.SwitchToFreeSpins(_switcherConfig.FreeSpinsSlotMode);
                _musicController.PlayFreeSpinsMusic();
            }
            else
            {
                _slotSwitcher.SwitchToRegular(_switcherConfig.RegularSlotMode);
                if (_slotStateProvider.IsAutospins)
                {
                    _musicController.PlayBaseGameMusic();
                }
            }
            
            // Runs in both branches, so the base-game jackpot panel is enabled even when returning
            // to free spins.
            _jackpotPanel.EnablePanel("BaseGame");
            _footer.ToBusySpin();
            _stickyController.UnStickIcons();
            // Both events are sent without awaiting; the win event carries the same amount as the
            // total-win update above, with FreeSpinsAmount cast to long.
            _eventAggregator.SendMessageAsync<RespinEvents.End>();
            _eventAggregator.SendMessageAsync(new SlotEvents.Win(
                _freeSpinsActiveCondition.IsSatisfied() ? (long)spinResponse.FreeSpinsAmount : spinResponse.WinAmount));
        }
    }
}
