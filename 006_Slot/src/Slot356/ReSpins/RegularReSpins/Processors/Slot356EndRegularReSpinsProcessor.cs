/*
 * Ends regular re-spins and returns the game to free spins or the base game. It resets the re-spin
 * reel engines, plays the counter's completion action and spins the bonus reel. It then totals the
 * cash icon win on the view reels and derives any free spins share of the win. Reel restoration is
 * started early and runs while the win, footer, winbox delay and end popup are handled, and it is
 * awaited before the slot mode switch. The free spins condition decides the win shown, the mode
 * and music chosen, and the win event sent.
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
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Respins;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Slot.Slot.Slot305.Sounds;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Slot.Slot317.HoldScat;
using TelmeRia.Slot.Slot.Slot317.Jackpot;
using TelmeRia.Slot.Slot.Slot317.ReSpins;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot356.Actions.ReSpins.Double;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins;
using TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins.Counter;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins.Processors
{
    internal class Slot356EndRegularReSpinsProcessor : IEndReSpinsProcessor
    {
        /// <summary>
        /// Identifies which re-spins type this processor handles. It is supplied at construction.
        /// </summary>
        public string ReSpinsType { get; }
        
        private readonly ISlot356EndReSpinsWinProcessor _winProcessor;
        private readonly Monosyne.IFramePulse _framePulse;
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
        private readonly Slot317BonusReelController _bonusReelController;
        private readonly ISlot317IconsExtractor _iconsExtractor;
        private readonly DefaultModeEnginesProvider _modeEnginesProvider;
        private readonly IActiveJackpotPanelController _jackpotPanel;
        private readonly ICondition _freeSpinsActiveCondition;
        private readonly Slot356RsReelEnginesController _reelEnginesController;

        public Slot356EndRegularReSpinsProcessor(string reSpinsType, 
            ISlot356EndReSpinsWinProcessor winProcessor, 
            Slot356RsReelEnginesController reelEnginesController, 
            Monosyne.IFramePulse framePulse, 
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
            Slot317BonusReelController bonusReelController, 
            ISlot317IconsExtractor iconsExtractor, 
            DefaultModeEnginesProvider modeEnginesProvider, 
            IConditionProvider conditionProvider,
            IActiveJackpotPanelController jackpotPanel)
        {
            ReSpinsType = reSpinsType;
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
            // The condition is resolved once here. It is checked again at several points in
            // ProcessAsync, and each check reads its state at that moment.
            _freeSpinsActiveCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpinsActive");
        }
        
        public async Task ProcessAsync(CancellationToken token)
        {
            // The response is captured once, before any await, and every later win figure in this
            // method comes from this same object.
            var response = _responseProvider.Current;
            token.ThrowIfCancellationRequested();
            
            // The regular re-spin engines are reset before the counter's completion action plays
            // and before the bonus reel spins.
            _reelEnginesController.SetEmptyIconForRegularRsEngines();
            await _counterPanel.GetCompleteAction().StartActionAsync(_framePulse, token)
                .WithCancellation(token);
            
            // The bonus reel must stop before the view reels are read, so that the cash icon win
            // and the multiplier reflect its result.
            await _bonusReelController.SpinBonusReelAsync(token).WithCancellation(token);
            var viewReels = _modeEnginesProvider.ViewReels;
            var bonusReelWin = _iconsExtractor.GetWinFromCashIcons(viewReels);
            // During free spins, the extra win is the free spins total minus this spin's win. For
            // example, FreeSpinsAmount 1500 and WinAmount 400 give 1100. Outside free spins it is
            // 0.
            var freeSpinsWin = _freeSpinsActiveCondition.IsSatisfied() 
                ? response.FreeSpinsAmount - response.WinAmount 
                : 0d;
            var multiplier = _bonusReelController.GetBonusReelMultiplier();
            // This task is started without being awaited, so reel restoration runs alongside the
            // win processing, footer updates and popup. It is awaited only at the end of that
            // work.
            var restoreTask = _holdScatViewReelsRestorer.RestoreViewReelsAsync(token);
            // Music fades here while the win plays out. The later StopAllMusic call cuts off
            // anything still playing before the popup.
            _musicController.StopAllMusicWithFade();
            await _winProcessor.ProcessAsync(bonusReelWin, freeSpinsWin, multiplier, token);
            _footer.ToBusySpin();
            _footer.SetReSpinMode(false);
            
            // The winbox shows the free spins total during free spins and this spin's WinAmount
            // otherwise. It is set after the win processor has finished.
            _totalWinAnimator.UpdateTotalWin(_freeSpinsActiveCondition.IsSatisfied() 
                ? response.FreeSpinsAmount 
                : response.WinAmount);

            // Holds the screen for the configured winbox delay before the end popup appears.
            await GameTimer.Wait(_regularConfig.WinboxUpdateDelay, _framePulse, token)
                .WithCancellation(token);

            _musicController.StopAllMusic();
            await _endPopupController.ShowPopupAsync(token).WithCancellation(token);
            // Restoration must be complete before the slot mode switch below, which swaps the view
            // back to free spins or the regular game.
            await restoreTask.WithCancellation(token);
            
            // In free spins the game returns to the free spins mode with its music. Otherwise it
            // returns to the regular mode, and base game music starts only when autospins are
            // running.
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
            
            // Whichever mode was chosen, the "BaseGame" jackpot panel is enabled.
            _jackpotPanel.EnablePanel("BaseGame");
            
            _footer.ToBusySpin();
            
            // Sticky icons held during re-spins are released only after the mode switch.
            _stickyController.UnStickIcons();

            // End is sent before Win. During free spins the Win amount is FreeSpinsAmount cast to
            // long, and otherwise it is WinAmount.
            _eventAggregator.SendMessageAsync<End>();
            _eventAggregator.SendMessageAsync(new SlotEvents.Win(_freeSpinsActiveCondition.IsSatisfied() 
                ? (long)response.FreeSpinsAmount 
                : response.WinAmount, 0d));
        }
    }
}
