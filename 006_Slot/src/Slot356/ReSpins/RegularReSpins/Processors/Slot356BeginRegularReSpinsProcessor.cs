/*
 * Runs the step from a triggering spin into regular re-spins. It plays the scatter win animation
 * and resets bonus reel and hold-scatter progress. It then shows the start popup while the bonus
 * reel spin and icon pre-sticking run alongside it. After the popup and the dragon animation it
 * clears the win display unless free spins are running, switches to the regular re-spins mode,
 * blanks the reel icons and starts re-spins music. The re-spin counter appears only after the
 * bonus reel and sticky work finish, followed by the configured retrigger delay.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Jackpot;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Slot.Slot.Slot305.Sounds;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Slot.Slot317.HoldScat;
using TelmeRia.Slot.Slot.Slot317.ReSpins;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.ReSpins.WinAnimation;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins.Processors
{
    internal class Slot356BeginRegularReSpinsProcessor : IBeginReSpinsProcessor
    {
        private readonly Slot356ScatWinAnimationController _winAnimationController;
        private readonly IFramePulse _framePulse;
        private readonly ISpinStopFooter _footer;
        private readonly Slot356SlotSwitcherConfig _switcherConfig;
        private readonly ISlot280TotalWinAnimator _totalWinAnimator;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot317RespinConfig _respinConfig;
        private readonly ISlotSwitcherControllerWithModes _slotSwitcher;
        private readonly ISlot317StickyIconRendererController _stickyController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IReSpinsStartPopupController _startPopupController;
        private readonly IActiveJackpotPanelController _jackpotPanel;
        private readonly Slot305GameMusicController _musicController;
        private readonly ISlot137RespinCounterPanel _counterPanel;
        private readonly Slot317HoldScatFeatureController _holdScatFeatureController;
        private readonly Slot317BonusReelController _bonusReelController;
        private readonly ICondition _freeSpinsActiveCondition;
        private readonly Slot356DragonAnimationController _animationController;
        private readonly Slot356IconsSetter _iconsSetter;

        public string ReSpinsType { get; }

        public Slot356BeginRegularReSpinsProcessor(string reSpinsType,
            Slot356ScatWinAnimationController winAnimationController,
            IFramePulse framePulse,
            ISpinStopFooter footer,
            Slot356SlotSwitcherConfig switcherConfig,
            ISlot280TotalWinAnimator totalWinAnimator,
            IEventAggregator eventAggregator,
            Slot317RespinConfig respinConfig,
            ISlotSwitcherControllerWithModes slotSwitcher,
            ISlot317StickyIconRendererController stickyController,
            IResponseProvider<SpinResponse> responseProvider,
            IReSpinsStartPopupController startPopupController,
            Slot356IconsSetter iconsSetter,
            IActiveJackpotPanelController jackpotPanel,
            Slot305GameMusicController musicController,
            ISlot137RespinCounterPanel counterPanel,
            Slot317HoldScatFeatureController holdScatFeatureController,
            Slot317BonusReelController bonusReelController,
            IConditionProvider conditionProvider,
            Slot356DragonAnimationController animationController)
        {
            ReSpinsType = reSpinsType;
            _winAnimationController = winAnimationController;
            _framePulse = framePulse;
            _footer = footer;
            _switcherConfig = switcherConfig;
            _totalWinAnimator = totalWinAnimator;
            _eventAggregator = eventAggregator;
            _respinConfig = respinConfig;
            _slotSwitcher = slotSwitcher;
            _stickyController = stickyController;
            _responseProvider = responseProvider;
            _startPopupController = startPopupController;
            _iconsSetter = iconsSetter;
            _jackpotPanel = jackpotPanel;
            _musicController = musicController;
            _counterPanel = counterPanel;
            _holdScatFeatureController = holdScatFeatureController;
            _bonusReelController = bonusReelController;
            _animationController = animationController;
            // The condition is looked up once by name here but evaluated only when ProcessAsync
            // reaches the win reset, so it reflects the state at that moment.
            _freeSpinsActiveCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpinsActive");
        }

        /// <summary>
        /// Completes only after the counter panel action and its delay have run; the token is
        /// checked right after the win animation and is passed to each awaited step.
        /// </summary>
        public async Task ProcessAsync(CancellationToken token)
        {
            _footer.ToBusyStop();

            await _winAnimationController.PlayWinAnimation(token);
            // The response is read after the win animation, and this one instance feeds both icon
            // pre-sticking and the counter value, so both refer to the same spin.
            var response = _responseProvider.Current;

            token.ThrowIfCancellationRequested();
            
            // The returned task is not awaited, so the sequence continues without waiting for the
            // message to be handled.
            _eventAggregator.SendMessageAsync<Start>();
            
            _musicController.StopAllMusicWithFade();

            // Reset is called before UpdateCount, and both run before the bonus reel spin is
            // started below.
            _bonusReelController.Reset();
            _bonusReelController.UpdateCount();

            _holdScatFeatureController.ResetProgress();
            
            // The popup task starts here and is awaited later, so the bonus reel spin and icon
            // pre-sticking started next overlap with the popup.
            var showStartSplashTask = _startPopupController.ShowPopupAsync(token).WithCancellation(token);

            // Both tasks are combined into one that is awaited only after the mode switch and icon
            // replacement, so they may finish before or after the popup.
            var pre = Task.WhenAll(_bonusReelController.StartSpinAsync(token),
                _stickyController.PreStickIconsAsync(_switcherConfig.RegularReSpinsSlotMode, response, token));

            await showStartSplashTask;
            
            await _animationController.ShowAsync(token).WithCancellation(token);
            
            _animationController.Default();
            
            // During free spins the footer win and total win are left as they are; otherwise both
            // are cleared and the total is set to 0.
            if (!_freeSpinsActiveCondition.IsSatisfied())
            {
                _footer.ResetWin();
                _totalWinAnimator.UpdateTotalWin(0);
            }

            _slotSwitcher.SwitchToReSpins(_switcherConfig.RegularReSpinsSlotMode);
            _jackpotPanel.EnablePanel("ReSpins");
            
            _footer.ToBusySpin();
            _footer.SetReSpinMode(true);

            // Every cached reel entity in the default-mode engines gets the empty icon id; see
            // Slot356IconsSetter.
            _iconsSetter.SetReSpinsIcons();
            _musicController.PlayReSpinsMusic();

            // The counter is not shown until the bonus reel spin and the pre-sticking have
            // completed.
            await pre.WithCancellation(token);
            
            // The counter panel's show action for response.ReSpinCount runs first, then a delay of
            // RespinRetriggerDelay converted to float; a config value of 1.5 gives a 1.5f delay
            // after the counter appears.
            var animation = new SequenceInterval(new AbstractIntervalAction[] { _counterPanel.GetShowAction(response.ReSpinCount),
                new DelayAction((float)_respinConfig.RespinRetriggerDelay) });

            await _framePulse.StartActionAsync(animation, token).WithCancellation(token);
        }
    }
}
