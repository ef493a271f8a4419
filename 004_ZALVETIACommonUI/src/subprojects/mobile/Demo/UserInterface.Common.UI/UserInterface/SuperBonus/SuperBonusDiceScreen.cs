/*
 * Runs the dice variant of the super bonus screen. InitializeDiceInfo loads the jackpot prize, the
 * accumulated dice sum and the target. SetWinValue then applies each win, and the other methods
 * play those values out by posting events to several animation state machines. Clicks on the roll,
 * jackpot collect and info buttons are passed on as public events, and the roll and collect
 * buttons are disabled on click, so a second press does nothing until the screen enables them
 * again. SetWinValue must run before ShowCollectStateAsync, ShowRollStateAsync, RollDiceAsync and
 * CollectDisappear, because those read the roll outcome and prize it stores.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using System.Linq;
using ZALVETIA.Common.UI.Model.SuperBonus;
using ZALVETIA.Common.UserInterface.Challenges;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Newtonsoft.Json.Linq;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using Slots.Common;

using Slots.Common.API.Model.Bonus;
using TypeExtensions = Slots.Common.Utils.TypeExtensions;

namespace ZALVETIA.Common.UI.UserInterface.SuperBonus
{
    public class SuperBonusDiceScreen: SuperBonusScreen
    {
        public event Action RollClicked;
        public event Action JackpotCollectWinClicked;
        public event Action JackpotCollectBustedClicked;
        public event Action DicePanelInfoClicked;

        /// <summary>
        /// Durations in milliseconds for the countdown animation and the prize counting animation.
        /// </summary>
        private const int TimeAnimationDurationMs = 1750;
        private const int PrizeAnimationDurationMs = 1750;
        /// <summary>
        /// _jackpotPrize is the prize being shown. _currentCoins is the starting value for the
        /// prize counter, and it is set only in InitializeDiceInfo.
        /// </summary>
        private long _jackpotPrize;
        private int _diceSum;
        private int _diceSumTarget;
        /// <summary>
        /// Outcome of the latest roll, copied in SetWinValue. Zero sends ShowCollectStateAsync and
        /// CollectDisappear down the plain dialog paths.
        /// </summary>
        private int _diceRollOutcome;
        private long _currentCoins;
        /// <summary>
        /// HideSpinNow sets this after it plays the golden panel outro, so
        /// PlayGoldenWheelOutroASync does not post that outro a second time.
        /// </summary>
        private bool _isGWGoldenPanelOutroPlayed;
        /// <summary>
        /// Both timer formatters are built in OnInitialize and are null before that, so
        /// UpdateDiceTimer and the time animation must not run earlier.
        /// </summary>
        private Action<TimeSpan> _updateDiceTimerDaysHoursFormat;
        private Action<TimeSpan> _updateDiceTimerHoursMinutesSecondsFormat;

        public override ContainerNode DiceAnimationPlaceholder => _rollDiceAnim_Holder;



        

        public SuperBonusDiceScreen(ContainerNode root, Slots.Common.SoundManager soundManager) : base(root, soundManager)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            DiceDeluxeStates_IntroDelayDD();
            
            _rollBtn.Clicked += OnRollBtnClicked;
            _jackpot_winner_collect_Btn.Clicked += OnJackpotWinCollectClicked;
            _jackpot_busted_collect_Btn.Clicked += OnJackpotBustedCollectClicked;
            _info_btn.Clicked += OnDicePanelInfoBtnClicked;
            // Each factory binds a time format to its text nodes: days and hours in one, hours,
            // minutes and seconds in the other.
            _updateDiceTimerDaysHoursFormat = DiceTimerUpdateFunctionsFactory.MakeUpdateDiceTimerDaysHoursFormatFunction(GpTimeLeft_TimeFormat1,_dayshoursLeftTxt);
            _updateDiceTimerHoursMinutesSecondsFormat = DiceTimerUpdateFunctionsFactory
                .MakeUpdateDiceTimerHoursMinutesSecondsFormatFunction(GpTimeLeft_TimeFormat2,_hoursLeftTxt, _minutesLeftTxt, _secondsLeftTxt);
        }

       

        private void OnDicePanelInfoBtnClicked()
        {
            DicePanelInfoClicked?.Invoke();
        }
        /// <summary>
        /// Copies the server values into the fields and labels. _jackpotPrize and _currentCoins
        /// start out equal, so a later prize count starts from this initial prize.
        /// </summary>
        public void InitializeDiceInfo(DiceInfoDto diceInfo)
        {
            _jackpotPrize = diceInfo.JackpotPrize;
            _diceSum = diceInfo.ScoreAccumulation;
            _diceSumTarget = diceInfo.Target;
            _prizeRewardValue.TextRenderer.Text = diceInfo.JackpotPrize.ToCommaSeparatedString();
            _diceCurentValue.TextRenderer.Text = $"{diceInfo.ScoreAccumulation}";
            _diceTargetValue.TextRenderer.Text = $"{diceInfo.Target}";
            _currentCoins = _jackpotPrize;
        }


        protected override void HidePlaySuperBonusState()
        {
            SbAnimStatesDice_OutroFade();
            DiceDeluxeStates_OutroDD();
        }

        /// <summary>
        /// Adds JackpotAddition to the prize instead of replacing it: 1,000 plus an addition of 250
        /// gives 1,250, which ShowRollStateAsync shows later. The amount and the multiplier are
        /// written to both the plain and the dice dialog labels, so whichever dialog plays shows
        /// the same numbers.
        /// </summary>
        protected override void SetWinValue(SuperBonusWinInfo winInfo)
        {
            _diceRollOutcome = winInfo.DiceRollOutcome;
            _jackpotPrize += winInfo.JackpotAddition;
            _reward_DialogTxt.TextRenderer.Text = winInfo.Amount.ToShortNotationWithComma();
            _reward_DialogTxtDice.TextRenderer.Text = winInfo.Amount.ToShortNotationWithComma();
            _multiplier_DialogTxt.TextRenderer.Text = $"{winInfo.Multiplier.ToCommaSeparatedString()}";
            _multiplier_DialogTxtDice.TextRenderer.Text = $"{winInfo.Multiplier.ToCommaSeparatedString()}";
            _winDialogAmount.TextRenderer.Text = $"{winInfo.TotalWinAmount.ToCommaSeparatedString()}";
        }
        
        protected override Task ShowCollectStateAsync()
        {
            _newCollectBtn.Disabled = false;
            // A positive roll outcome opens the dice dialog, and zero opens the plain one.
            // CollectDisappear closes the plain dialog only for zero, which matches this choice.
            return _dialogStates.PostStateMachineEventAsync(_diceRollOutcome > 0?"dialogDiceIntro":"dialogIntro");
        }
        
        public Task ShowGoldenPanelOutroAsync(CancellationToken token)
        {
            return _diceDeluxeStates.PostStateMachineEventAsync("outroDD", token);
        }

        /// <summary>
        /// Writes the target and the new prize into the "after" labels and waits for the dice
        /// dialog outro. It then copies the new prize into the main prize label, counts the prize
        /// up, and shows the roll button with or without the difference tooltip. Cancellation is
        /// swallowed, so the caller sees a completed task, but the roll button then stays disabled.
        /// </summary>
        public async Task ShowRollStateAsync(CancellationToken token, int tooltipRollOutcome)
        {
            try
            {
                _sumToGetTxt.TextRenderer.Text = $"{_diceSumTarget}";
                _prizeRewardValueAfter.TextRenderer.Text = $"{_jackpotPrize.ToCommaSeparatedString()}";
                await _dialogStates.PostStateMachineEventAsync("dialogDiceOutro", token);
                _prizeRewardValue.TextRenderer.Text = _prizeRewardValueAfter.TextRenderer.Text;

                // The counting animator is not given the token, so stopping early on cancellation
                // relies on the WithCancellation wrapper.
                await PlayUpdateDicePrizeAnimationAsync(token).WithCancellation(token);
                
                if (tooltipRollOutcome > 0)
                {
                    _differenceTooltip.TextRenderer.Text = $"{tooltipRollOutcome}";
                    await _ctaStates.PostStateMachineEventAsync("roll_tooltip_appear", token);
                }
                else
                {
                   await _ctaStates.PostStateMachineEventAsync("roll_appear", token);
                }
                _rollBtn.Disabled = false;
            }
            catch (OperationCanceledException )
            {
            }
        }

        /// <summary>
        /// The returned task is discarded, so the logo outro runs in the background and nothing
        /// observes when it ends.
        /// </summary>
        public override void SetGoldenWheelStates()
        {
            GoldenWheelLogoNewState(CancellationToken.None);
        }
        
        /// <summary>
        /// Starts the spotlight intro without waiting for it. The roll button's exit event must
        /// match whether ShowRollStateAsync showed the tooltip version.
        /// </summary>
        public Task RootStmRollDisappear(CancellationToken disposeToken, bool rollTooltipEnabled)
        {
            DiceSpotlightStates_Intro();
            return _ctaStates.PostStateMachineEventAsync(rollTooltipEnabled?"roll_tooltip_disappear":"roll_disappear", disposeToken);
        }

        /// <summary>
        /// Adds the roll to the running sum: with a sum of 7 and a roll of 5, "12" goes into the
        /// after label. The main label changes only once the collectDice animation finishes.
        /// Nothing catches cancellation here, so a cancelled roll leaves the main label at 7 while
        /// _diceSum already holds 12.
        /// </summary>
        public async Task RollDiceAsync(CancellationToken token)
        {
            _diceSum += _diceRollOutcome;
            _diceCurentValueAfter.TextRenderer.Text = $"{_diceSum}";
            DiceDeluxeStates_CollectDiceDD();
            await _diceSpotlightStates.PostStateMachineEventAsync("outro", token);
            await _goldenPanelSumStates.PostStateMachineEventAsync("collectDice", token);
            _diceCurentValue.TextRenderer.Text = _diceCurentValueAfter.TextRenderer.Text;
        }

        public Task ShowDiceSumToolTipAsync(int target, CancellationToken token)
        {
            // The target goes into the renderer's Number property, not its Text.
            _reachTooltip.TextLineRenderer.Number = target;
            return _goldenPanelSumStates.PostStateMachineEventAsync("reachIntro", token);
        }
        
        public Task HideDiceSumToolTipAsync(CancellationToken token)
        {
            return _goldenPanelSumStates.PostStateMachineEventAsync("reachOutro", token);
        }

        /// <summary>
        /// Enables the winner collect button, which OnJackpotWinCollectClicked disables again on
        /// the first click.
        /// </summary>
        public void ShowJackpotWinState(long winAmmount, int diceTarget)
        {
            _jackpotWinnerAmmount.TextRenderer.Text = winAmmount.ToCommaSeparatedString();
            _dice_winTarget.TextRenderer.Text = $"{diceTarget}";
            _jackpot_winner_collect_Btn.Disabled = false;
            DialogStates_JackpotIntro();
        }
        
        /// <summary>
        /// Shows the busted amount together with the value passed on to the next prize, and enables
        /// that dialog's collect button.
        /// </summary>
        public void ShowJackpotBustedState(long bustedAmmount, long bustedTransfer)
        {
            _jackpotBustedAmmount.TextRenderer.Text = bustedAmmount.ToCommaSeparatedString();
            _busted_nextPrize.TextRenderer.Text = bustedTransfer.ToCommaSeparatedString();
            _jackpot_busted_collect_Btn.Disabled = false;
            DialogStates_BustedIntro();
        }

        public Task HideJackpotWinState(CancellationToken token)
        {
            return _dialogStates.PostStateMachineEventAsync("jackpotOutro", token);
        }
        


        public Task HideJackpotBustedState(CancellationToken token)
        {
            return _dialogStates.PostStateMachineEventAsync("bustedOutro", token);
        }

        /// <summary>
        /// Disables the button before raising the event, so repeated taps raise
        /// JackpotCollectWinClicked only once per dialog.
        /// </summary>
        private void OnJackpotWinCollectClicked()
        {
            _jackpot_winner_collect_Btn.Disabled = true;
            JackpotCollectWinClicked?.Invoke();
        }
        
        private void OnJackpotBustedCollectClicked()
        {
            _jackpot_busted_collect_Btn.Disabled = true;
            JackpotCollectBustedClicked?.Invoke();
        }
        
        /// <summary>
        /// Closes the plain dialog only when no dice were rolled. After a roll, ShowRollStateAsync
        /// closes the dialog through dialogDiceOutro.
        /// </summary>
        protected override Task CollectDisappear(CancellationToken disposeToken)
        {
            if (_diceRollOutcome == 0)
            {
                DiceDeluxeStates_OutroDD();
                return _dialogStates.PostStateMachineEventAsync("dialogOutro", disposeToken).WithCancellation(disposeToken);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Cancellation of the logo outro is swallowed, so ShowGWInfo still runs when the token
        /// fires.
        /// </summary>
        public override async Task GoldenWheelLogoNewState(CancellationToken disposeToken)
        {
            try
            {
                await _goldenWheelLogoNew.PostStateMachineEventAsync("outro2", disposeToken).WithCancellation(disposeToken);
            }
            catch (OperationCanceledException )
            {
            }
            ShowGWInfo();
        }


        public override void ShowGoldenWheelSpinState()
        {
            CtaStates_SpinGoldNewDiceAppear();
        }

        protected override void HideGoldenWheelSpinForState()
        {
            CtaStates_SpinGoldNewDicePaymentAppear();
        }

        public override Task ChangeSpinForToSpinNow(CancellationToken disposeToken)
        {
            
            // Only the button's state machine event is posted here. The dice-specific "up2Dice"
            // event selects the dice look.
            return _spinForBtn.PostStateMachineEventAsync("up2Dice", disposeToken).WithCancellation(disposeToken);
        }

        protected override void HideSpinNow()
        {
            SpinForBtn_Up4Dice();
            DiceDeluxeStates_OutroDD();
            _isGWGoldenPanelOutroPlayed = true;
        }

        /// <summary>
        /// Uses CancellationToken.None when posting the background outro, so disposeToken does not
        /// stop that animation, although the combined wait is still cancellable. During recovery
        /// the info outro is skipped and a completed task stands in its place.
        /// </summary>
        protected override Task PlayGoldenWheelOutroASync(bool isRecovery, CancellationToken disposeToken)
        {
            if (!_isGWGoldenPanelOutroPlayed)
            {
                DiceDeluxeStates_OutroDD();
            }
            return Task.WhenAll(_tableBGStates.PostStateMachineEventAsync("outroGW", disposeToken),
                 _goldenWheelLogoNew.PostStateMachineEventAsync("outro", disposeToken),
                _wheelAnimStates.PostStateMachineEventAsync("outroFinal", disposeToken),
                _wheelTopAnimStates.PostStateMachineEventAsync("outroFinal", disposeToken),
                _bgTypeStates.PostStateMachineEventAsync("goldenBGOutro", CancellationToken.None),
                isRecovery?Task.CompletedTask: _infoStates.PostStateMachineEventAsync("outroInfo", disposeToken)).WithCancellation(disposeToken);
        }

        

        protected override void OnCollectBtnClicked()
        {
            InvokeCollect();
        }
        
        private void OnRollBtnClicked()
        {
            _rollBtn.Disabled = true;
            RollClicked?.Invoke();
        }
        
        /// <summary>
        /// Chooses the format by whole days: 2 days 5 hours uses the days-and-hours formatter,
        /// while 0 days 3 h 4 m uses hours, minutes and seconds.
        /// </summary>
        public void UpdateDiceTimer(TimeSpan span)
        {
            if (span.Days > 0)
            {
                _updateDiceTimerDaysHoursFormat.Invoke(span);
                return;
            }

             _updateDiceTimerHoursMinutesSecondsFormat.Invoke(span);
        }

        public void HideGlow()
        {
            BallAnimStates_BallSoundOff();
            SectorGlowSates_HideSectorGlow();
        }

        protected override void GoldenWheelLogoNewGoTop()
        {
        }
        
        /// <summary>
        /// Counts from _currentCoins up to _jackpotPrize over 1750 ms into _prizeRewardValueAfter.
        /// The token argument is not passed to the animator.
        /// </summary>
        public Task PlayUpdateDicePrizeAnimationAsync(CancellationToken token)
        {
            var countingAnimator = new CountingAnimator(_currentCoins, _jackpotPrize, _prizeRewardValueAfter, "{0}") {CountingDuration = PrizeAnimationDurationMs};
            return countingAnimator.StartAsync();
        }

        /// <summary>
        /// Plays the time count alongside the collectTimeDD panel animation. When start and end
        /// fall on different sides of the one-day mark, such as 0 d 20 h to 1 d 20 h, every frame
        /// uses the hours-minutes-seconds formatter. This keeps the display from switching format
        /// partway through the count. Otherwise UpdateDiceTimer picks the format for each frame.
        /// </summary>
        public Task PlayUpdateDiceTimeAnimationAsync(TimeSpan startTime, TimeSpan endTime, CancellationToken token)
        {
            var timeCountingAnimator = new TimeCountingAnimator(startTime, endTime, Game.FramePulse, span =>
            {
                if ((startTime.Days == 0 && endTime.Days > 0) ||  (startTime.Days > 0 && endTime.Days == 0) )
                {
                    _updateDiceTimerHoursMinutesSecondsFormat.Invoke(span);
                    return;
                }
              UpdateDiceTimer(span);

            })
            {
                CountingDuration = TimeAnimationDurationMs
            };
            return Task.WhenAll(_diceDeluxeStates.PostStateMachineEventAsync("collectTimeDD", token),
                timeCountingAnimator.StartAsync(token)).WithCancellation(token);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
