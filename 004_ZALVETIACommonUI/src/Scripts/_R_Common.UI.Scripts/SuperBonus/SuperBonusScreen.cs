/*
 * Runs the super bonus roulette popup. It wires twelve reel and dice sectors, fills the tier bonus
 * labels, and turns user taps and game-flow calls into named events posted to many animation state
 * machines. Every spin button goes through StartSpinButtonClicked, which locks the back button,
 * arms the collect buttons and launches the ball on _rouletteController. OnBallStopped, which
 * Dispose detaches from the controller's BallStopped, raises the screen's own event, and
 * FinishWithSegment writes the win texts before telling the controller where to stop. _spinForBtn
 * changes role across the normal, golden wheel and recovery flows as its Clicked handlers are
 * swapped. Dispose sets _isCanceled, which stops Update from ticking the controller.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.UI.Model.SuperBonus;
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using ZALVETIA.Common.UserInterface.BenefitIcons;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Managers.TotalRewardSocial;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using Monosyne;
using XLog;

namespace ZALVETIA.Common.UI.UserInterface.SuperBonus
{
    public partial class SuperBonusScreen : Popups.PopupV3Layout<Unit>, ISuperBonusScreen, IContentViewWithResult<Unit>, IOddsHolderUiControl
    {
        /// <summary>
        /// Fills ReelSectors slots 0 to 11. Slot n takes the nth base, tier, sector and two circle
        /// background nodes together with animation node _anim_sectors_(n+1), because those node
        /// names count from 1 while the array counts from 0. For example, slot 0 uses
        /// _anim_sectors_1. Every sector uses the same show and hide event names, and the array
        /// must have room for at least twelve entries.
        /// </summary>
        private void InitializeReelSectors()
        {
            ReelSectors[0] = new ReelSector(
                _sector0_base,
                _tierSector0,
                _sector0,
                _bigCircleBgSector0,
                _littleCircleBgSector0,
                _anim_sectors_1,
                "show_new_2",
                "hide_new_2"
            );

            ReelSectors[1] = new ReelSector(
                _sector1_base,
                _tierSector1,
                _sector1,
                _bigCircleBgSector1,
                _littleCircleBgSector1,
                _anim_sectors_2,
                "show_new_2",
                "hide_new_2"
            );

            ReelSectors[2] = new ReelSector(
                _sector2_base,
                _tierSector2,
                _sector2,
                _bigCircleBgSector2,
                _littleCircleBgSector2,
                _anim_sectors_3,
                "show_new_2",
                "hide_new_2"
            );

            ReelSectors[3] = new ReelSector(
                _sector3_base,
                _tierSector3,
                _sector3,
                _bigCircleBgSector3,
                _littleCircleBgSector3,
                _anim_sectors_4,
                "show_new_2",
                "hide_new_2"
            );

            ReelSectors[4] = new ReelSector(
                _sector4_base,
                _tierSector4,
                _sector4,
                _bigCircleBgSector4,
                _littleCircleBgSector4,
                _anim_sectors_5,
                "show_new_2",
                "hide_new_2"
            );

            ReelSectors[5] = new ReelSector(
                _sector5_base,
                _tierSector5,
                _sector5,
                _bigCircleBgSector5,
                _littleCircleBgSector5,
                _anim_sectors_6,
                "show_new_2",
                "hide_new_2"
            );

            ReelSectors[6] = new ReelSector(
                _sector6_base,
                _tierSector6,
                _sector6,
                _bigCircleBgSector6,
                _littleCircleBgSector6,
                _anim_sectors_7,
                "show_new_2",
                "hide_new_2"
            );

            ReelSectors[7] = new ReelSector(
                _sector7_base,
                _tierSector7,
                _sector7,
                _bigCircleBgSector7,
                _littleCircleBgSector7,
                _anim_sectors_8,
                "show_new_2",
                "hide_new_2"
            );

            ReelSectors[8] = new ReelSector(
                _sector8_base,
                _tierSector8,
                _sector8,
                _bigCircleBgSector8,
                _littleCircleBgSector8,
                _anim_sectors_9,
                "show_new_2",
                "hide_new_2"
            );

            ReelSectors[9] = new ReelSector(
                _sector9_base,
                _tierSector9,
                _sector9,
                _bigCircleBgSector9,
                _littleCircleBgSector9,
                _anim_sectors_10,
                "show_new_2",
                "hide_new_2"
            );

            ReelSectors[10] = new ReelSector(
                _sector10_base,
                _tierSector10,
                _sector10,
                _bigCircleBgSector10,
                _littleCircleBgSector10,
                _anim_sectors_11,
                "show_new_2",
                "hide_new_2"
            );

            ReelSectors[11] = new ReelSector(
                _sector11_base,
                _tierSector11,
                _sector11,
                _bigCircleBgSector11,
                _littleCircleBgSector11,
                _anim_sectors_12,
                "show_new_2",
                "hide_new_2"
            );
        }

        /// <summary>
        /// Uses the same off-by-one naming as the reels: slot 0 takes _dice1 with "smallDelay1" and
        /// "bigDelay1", and slot 11 takes _dice12. Only the hide event is shared by all twelve
        /// dice.
        /// </summary>
        private void InitializeDiceSectors()
        {
            DiceSectors[0] = new DiceSector(_dice1, "smallDelay1", "hideDice", "bigDelay1");
            DiceSectors[1] = new DiceSector(_dice2, "smallDelay2", "hideDice", "bigDelay2");
            DiceSectors[2] = new DiceSector(_dice3, "smallDelay3", "hideDice", "bigDelay3");
            DiceSectors[3] = new DiceSector(_dice4, "smallDelay4", "hideDice", "bigDelay4");
            DiceSectors[4] = new DiceSector(_dice5, "smallDelay5", "hideDice", "bigDelay5");
            DiceSectors[5] = new DiceSector(_dice6, "smallDelay6", "hideDice", "bigDelay6");
            DiceSectors[6] = new DiceSector(_dice7, "smallDelay7", "hideDice", "bigDelay7");
            DiceSectors[7] = new DiceSector(_dice8, "smallDelay8", "hideDice", "bigDelay8");
            DiceSectors[8] = new DiceSector(_dice9, "smallDelay9", "hideDice", "bigDelay9");
            DiceSectors[9] = new DiceSector(_dice10, "smallDelay10", "hideDice", "bigDelay10");
            DiceSectors[10] = new DiceSector(_dice11, "smallDelay11", "hideDice", "bigDelay11");
            DiceSectors[11] = new DiceSector(_dice12, "smallDelay12", "hideDice", "bigDelay12");
        }

        /// <summary>
        /// Each chained assignment writes one string into a tier's regular, animated and static
        /// labels, so all three always show the same percentage. The black tier has no regular
        /// label and gets only two targets. Silver's static label is set through TextBlockRenderer,
        /// while the other static labels use TextRenderer.
        /// </summary>
        private void InitializeTierBonuses()
        {
            _silver_regular.TextRenderer.Text = _txt_silver.TextRenderer.Text = _txt_silverStatic.TextBlockRenderer.Text = "+25%";
            _gold_regular.TextRenderer.Text = _txt_gold.TextRenderer.Text = _txt_goldStatic.TextRenderer.Text = "+150%";
            _platinum_regular.TextRenderer.Text = _txt_platinum.TextRenderer.Text = _txt_platinumStatic.TextRenderer.Text = "+250%";
            _diamond_regular.TextRenderer.Text = _txt_diamond.TextRenderer.Text = _txt_diamondStatic.TextRenderer.Text = "+400%";
            _rd_regular.TextRenderer.Text = _txt_royal.TextRenderer.Text = _txt_royalStatic.TextRenderer.Text = "+500%";
            _txt_black.TextRenderer.Text = _txt_blackStatic.TextRenderer.Text = "+700%";
        }
        
        /// <summary>
        /// Resets both collect buttons to their active look, then attaches the shared handler. Each
        /// call adds OnCollectBtnClicked again, so two calls without DisableCollectButton in
        /// between make one tap run the handler twice.
        /// </summary>
        public void EnableCollectButton()
        {
            CollectBtn_Init();
            NewCollectBtn_Up();
            SubscribeCollectButton();
        }

        private void SubscribeCollectButton()
        {
            _newCollectBtn.Clicked += OnCollectBtnClicked;
            _collectBtn.Clicked += OnCollectBtnClicked;
        }

        /// <summary>
        /// Mirrors EnableCollectButton: both buttons are set to their disabled look before the
        /// shared handler is detached from each.
        /// </summary>
        public void DisableCollectButton()
        {
            CollectBtn_Disabled();
            NewCollectBtn_Disabled();
            UnsubscribeCollectButton();
        }

        /// <summary>
        /// Only sets the text. Whether the label is visible is controlled separately by
        /// ShowCutPrize and HideCutPrize.
        /// </summary>
        public void SetOldCost(string oldCost)
        {
            _textCutPrize.ChangeText(oldCost);
        }

        public void ShowCutPrize()
        {
            CutPrizeLabel_ShowLabel();
        }

        public void HideCutPrize()
        {
            CutPrizeLabel_HideLabel();
        }

        private void UnsubscribeCollectButton()
        {
            _newCollectBtn.Clicked -= OnCollectBtnClicked;
            _collectBtn.Clicked -= OnCollectBtnClicked;
        }
        
        /// <summary>
        /// A one-shot handler: it detaches itself before raising InfoButtonClicked, so later taps
        /// are ignored until ReSubscribeInfoButtonClick attaches it again. The click sound plays
        /// after the event's handlers have returned.
        /// </summary>
        private void OnInfoButtonClicked()
        {
            _info_button.Clicked -= OnInfoButtonClicked;
            InfoButtonClicked?.Invoke();
            _soundManager.PlayButtonClick();
        }

        /// <summary>
        /// Each call adds one more subscription. Call it once per OnInfoButtonClicked, or a single
        /// tap will raise InfoButtonClicked more than once.
        /// </summary>
        public void ReSubscribeInfoButtonClick()
        {
            _info_button.Clicked += OnInfoButtonClicked;
        }

        public void SetSuperBonusWheelBackground()
        {
            WheelStates_WheelNew();
        }

        public void ShowInformationalTooltip()
        {
            Tooltip_Tooltip();
        }

        /// <summary>
        /// Keeps a reference in BenefitIconsUiControl and parents the control under
        /// _spinBenefitsHolder.
        /// </summary>
        public void AddBenefitIcons(BenefitIconsUiControl benefitIcons)
        {
            BenefitIconsUiControl = benefitIcons;
            _spinBenefitsHolder.AddChild(BenefitIconsUiControl);
        }

        /// <summary>
        /// Raises the screen's BallStopped when the roulette controller reports that the ball has
        /// stopped.
        /// </summary>
        private void OnBallStopped()
        {
            BallStopped?.Invoke();
        }

        /// <summary>
        /// The sound event is posted without waiting. The returned task tracks only the centre
        /// "show" animation, so awaiting it waits for that animation to finish.
        /// </summary>
        public Task NotifyNewSectorsAsync()
        {
            _soundsTypeStates.PostStateMachineEvent("gold_sound");
            return _centr_anim.PostStateMachineEventAsync("show");
        }

        /// <summary>
        /// Returns true in every case. While IgnoreBackButton is set, a back press raises nothing.
        /// StartSpinButtonClicked sets that flag and OnCollectBtnClicked clears it, so back is
        /// blocked from the start of a spin until collect.
        /// </summary>
        public override bool OnNavigateBack()
        {
            if (!IgnoreBackButton)
            {
                Canceled?.Invoke();
            }

            return true;
        }

        /// <summary>
        /// base.Update still runs after disposal. Only the roulette tick is skipped once Dispose
        /// has set _isCanceled, and the null check covers a controller that has not been assigned
        /// yet.
        /// </summary>
        public override void Update(GameTime time)
        {
            base.Update(time);

            if (_isCanceled)
            {
                return;
            }

            _rouletteController?.Update(time);
        }

        /// <summary>
        /// Declared async void, so callers cannot await it or catch its exceptions. "almost_appear"
        /// is posted only after "spin_again_disappear" has completed.
        /// </summary>
        public async void GoToOneMinuteDelayState()
        {
            await _ctaStates.PostStateMachineEventAsync("spin_again_disappear");
            await _ctaStates.PostStateMachineEventAsync("almost_appear");
        }

        public async void GoToSpinAgainShowState()
        {
            await _ctaStates.PostStateMachineEventAsync("spin_again_appear");
        }

        /// <summary>
        /// Recovery entry: shows the recovery wheel, resets the win sounds and attaches
        /// OnSpinNowBtnClicked to _spinNowBtn. Calling it twice attaches the handler twice.
        /// </summary>
        public void GoToSBRecoveryState(CancellationToken disposeToken)
        {
            WheelStates_WheelNewRecovery();
            _ballStopWinSounds.PostStateMachineEvent("init");
            _spinNowBtn.Clicked += OnSpinNowBtnClicked;
        }

        /// <summary>
        /// Rebinds _spinForBtn from the spin-again handler to the golden-wheel-only handler before
        /// any animation runs, so a tap during the intro already starts a golden spin. It then
        /// waits for the wheel switch and the logo intro before moving the logo to the top and
        /// showing the intro info.
        /// </summary>
        public async Task GoToGoldenWheelOnlyState()
        {
            _spinForBtn.Clicked -= OnSpinAgainButtonClicked;
            _spinForBtn.Clicked += OnGoldenWheelOnlySpinBtnClicked;
            await _wheelStates.PostStateMachineEventAsync("goldenWheel");
            LogoStates_GoldenWheelLogoNewState();
            await _goldenWheelLogoNew.PostStateMachineEventAsync("intro");
            GoldenWheelLogoNew_GoTopGolden();
            InfoStates_IntroInfo();
        }

        public void DelayCoinsSound()
        {
            SoundsTypeStates_CoinsDelaySound();
        }

        /// <summary>
        /// Posts "top" without waiting. It can be overridden, unlike
        /// GoldenWheelLogoNew_GoTopGolden, which GoToGoldenWheelOnlyState calls.
        /// </summary>
        protected virtual void GoldenWheelLogoNewGoTop()
        {
            _goldenWheelLogoNew.PostStateMachineEvent("top");
        }

        public void GoToSuperBonusSpinNowState()
        {
        }

        /// <summary>
        /// The three StopBall variants differ in the win sound event ("init" here, "ball_stop_win2"
        /// in the others) and in the text pocket colour (violet here, red in the others). In each,
        /// the ball stop and the glow are posted without waiting, the sound event is awaited before
        /// the backgrounds change, and then the collect state is shown. All three are async void.
        /// </summary>
        public async void StopBallNormal()
        {
            _ballAnimStates.PostStateMachineEvent("ball_stop");
            _sectorGlowSates.PostStateMachineEvent("showSectorGlow");
            await _ballStopWinSounds.PostStateMachineEventAsync("init");
            TextPocketStates_VioletBG();
            Multiplier_RedBG();
            MultiplierDice_RedBG();
            await ShowCollectStateAsync();
        }

        public async void StopBallRespin()
        {
            _ballAnimStates.PostStateMachineEvent("ball_stop");
            _sectorGlowSates.PostStateMachineEvent("showSectorGlow");
            await _ballStopWinSounds.PostStateMachineEventAsync("ball_stop_win2");
            Multiplier_RedBG();
            MultiplierDice_RedBG();
            TextPocketStates_RedBG();
            await ShowCollectStateAsync();
        }

        public async void StopBallGolden()
        {
            _ballAnimStates.PostStateMachineEvent("ball_stop");
            _sectorGlowSates.PostStateMachineEvent("showSectorGlow");
            await _ballStopWinSounds.PostStateMachineEventAsync("ball_stop_win2");
            TextPocketStates_RedBG();
            Multiplier_RedBG();
            MultiplierDice_RedBG();
            await ShowCollectStateAsync();
        }

        /// <summary>
        /// The collect button is enabled before its appear animation starts, so it can take taps
        /// while the animation plays. The returned task completes when "collect_appear_new"
        /// finishes.
        /// </summary>
        protected virtual Task ShowCollectStateAsync()
        {
            _collectBtn.Disabled = false;
            return _ctaStates.PostStateMachineEventAsync("collect_appear_new");
        }

        /// <summary>
        /// The texts are written before Stop, so the values are already in place when the ball
        /// lands on the given amount and multiplier segments. A null winInfo throws here.
        /// </summary>
        public virtual void FinishWithSegment(SuperBonusWinInfo winInfo)
        {
            SetWinValue(winInfo);
            _rouletteController.Stop(winInfo.AmountSegmentId, winInfo.MultiplierSegmentId);
        }

        /// <summary>
        /// Amount uses short notation, while Multiplier and TotalWinAmount are comma-separated, so
        /// the total may be shown in full next to a shortened amount.
        /// </summary>
        protected virtual void SetWinValue(SuperBonusWinInfo winInfo)
        {
            _rewardTxt.TextRenderer.Text = winInfo.Amount.ToShortNotationWithComma();
            _multiplierTxt.TextRenderer.Text = winInfo.Multiplier.ToCommaSeparatedString();
            _resultTextNew.TextRenderer.Text = winInfo.TotalWinAmount.ToCommaSeparatedString();
        }

        private void OnPlayBtnClicked()
        {
            StartSpinButtonClicked(_playBtn, PlayClicked);
        }

        /// <summary>
        /// Every spin start goes through this method. Back presses are locked, all three collect
        /// buttons take touch again, and the pressed button stops taking touch and receives "dis2".
        /// Then the ball is launched and the play state is hidden. The screen event is raised last,
        /// so its listeners see the ball already running. A null action is skipped.
        /// </summary>
        private void StartSpinButtonClicked(ButtonNode button, System.Action screenAction)
        {
            IgnoreBackButton = true;
            _newCollectBtn.AcceptTouch = true;
            _collectBtn.AcceptTouch = true;
            _goldenCollectBtn.AcceptTouch = true;
            GoldenCollectBtn_Init();
            button.AcceptTouch = false;
            button.PostStateMachineEvent("dis2");
            _rouletteController.LaunchBall();
            HidePlaySuperBonusState();

            screenAction?.Invoke();
        }

        /// <summary>
        /// By default this plays the dice outro. It is virtual so that screens with a different
        /// layout can hide their own play state.
        /// </summary>
        protected virtual void HidePlaySuperBonusState()
        {
            SbAnimStatesDice_Outro();
        }

        /// <summary>
        /// Clears the back-button lock that StartSpinButtonClicked set, so back presses raise
        /// Canceled again.
        /// </summary>
        protected virtual void OnCollectBtnClicked()
        {
            IgnoreBackButton = false;
            InvokeCollect();
        }

        /// <summary>
        /// Only the two regular collect buttons are disabled here before CollectClicked is raised.
        /// _goldenCollectBtn keeps whatever state it had.
        /// </summary>
        protected void InvokeCollect()
        {
            _newCollectBtn.Disabled = true;
            _collectBtn.Disabled = true;
            CollectClicked?.Invoke();
        }
        
        /// <summary>
        /// The button is rebound before SpinAgainClicked is raised, so listeners already see
        /// _spinForBtn in its spin-now role.
        /// </summary>
        private void OnSpinAgainButtonClicked()
        {
            GoToGoldenWheelSpinNowState();
            SpinAgainClicked?.Invoke();
        }

        /// <summary>
        /// Swaps the handler so that later taps on _spinForBtn go to OnGoldenWheelSpinBtnClicked.
        /// Each call adds that handler again.
        /// </summary>
        public void GoToGoldenWheelSpinNowState()
        {
            HideGoldenWheelSpinForState();
            _spinForBtn.Clicked -= OnSpinAgainButtonClicked;
            _spinForBtn.Clicked += OnGoldenWheelSpinBtnClicked;
        }

        /// <summary>
        /// The button is disabled while the "up2" transition plays. Cancellation is swallowed, so
        /// the button is re-enabled even when the token fires. Any other exception leaves it
        /// disabled and reaches the caller.
        /// </summary>
        public virtual async Task ChangeSpinForState(CancellationToken disposeToken)
        {
            _spinForBtn.Disabled = true;
            try
            {
                await ChangeSpinForToSpinNow(disposeToken);
            }
            catch (System.OperationCanceledException)
            {
            }

            _spinForBtn.Disabled = false;
        }

        public virtual Task ChangeSpinForToSpinNow(CancellationToken disposeToken)
        {
            return _spinForBtn.PostStateMachineEventAsync("up2", disposeToken).WithCancellation(disposeToken);
        }

        /// <summary>
        /// Calls the virtual HideSpinNow, while OnGoldenWheelOnlySpinBtnClicked calls
        /// SpinForBtn_Up4 directly. Overriding HideSpinNow therefore affects this path and the
        /// recovery path, but not the golden-wheel-only path.
        /// </summary>
        private void OnGoldenWheelSpinBtnClicked()
        {
            _spinForBtn.Disabled = true;
            StartSpinButtonClicked(_spinForBtn, SpinNowClicked);
            HideSpinNow();
        }

        private void OnGoldenWheelOnlySpinBtnClicked()
        {
            _spinForBtn.Disabled = true;
            StartSpinButtonClicked(_spinForBtn, SpinNowClicked);
            SpinForBtn_Up4();
        }

        protected virtual void HideSpinNow()
        {
            SpinForBtn_Up4();
        }

        /// <summary>
        /// Recovery spin: on top of the shared spin start, it plays the recovery call-to-action
        /// disappear animation.
        /// </summary>
        private void OnSpinNowBtnClicked()
        {
            _spinNowBtn.Disabled = true;
            StartSpinButtonClicked(_spinNowBtn, SpinNowClicked);
            _ctaStates.PostStateMachineEvent("spin_now_recovery_disappear");
            HideSpinNow();
        }

        private void OnNoThanksButtonClicked()
        {
            NoThanksClicked?.Invoke();
        }

        /// <summary>
        /// Behaves exactly like a hardware back press, including the IgnoreBackButton check.
        /// </summary>
        private void OnXButtonClicked()
        {
            OnNavigateBack();
        }

        public void HideBallAndGlow()
        {
            _ballAnimStates.PostStateMachineEvent("ball_hide");
            _sectorGlowSates.PostStateMachineEvent("hideSectorGlow");
        }

        /// <summary>
        /// Steps run in this order: base intro text, golden frame, red pocket, then waiting for the
        /// "SBtoGWOutro" effect, moving the wheel parts, waiting for the table's "introGW", and
        /// finally stopping the background music and resetting the win sounds. Cancellation is not
        /// caught here and reaches the caller.
        /// </summary>
        public async Task GoToSBRPurchaseStateAsync(CancellationToken disposeToken)
        {
            BigTxt_BaseIntro();
            WheelFrameStates_Golden();
            _you_won_pocket.PostStateMachineEvent("red");
            await _wheelEffectsStates.PostStateMachineEventAsync("SBtoGWOutro", disposeToken).WithCancellation(disposeToken);
            _wheelTopAnimStates.PostStateMachineEvent("move");
            _wheelAnimStates.PostStateMachineEvent("move");
            await _tableBGStates.PostStateMachineEventAsync("introGW", disposeToken).WithCancellation(disposeToken);
            _soundsTypeStates.PostStateMachineEvent("StopBgMusic");
            _ballStopWinSounds.PostStateMachineEvent("init");
        }

        /// <summary>
        /// Waits until the collect call-to-action has disappeared before the wheel starts changing.
        /// Cancellation from either step reaches the caller.
        /// </summary>
        public virtual async Task GoToSBRPurchaseStateAsync(double maxWin, double sbrPrice, bool showTierPanel, CancellationToken disposeToken)
        {
            await CollectDisappear(disposeToken);
            await GoToFirstSBRPurchaseState(maxWin, sbrPrice, showTierPanel, disposeToken);
        }

        /// <summary>
        /// The price is inserted into _spinAgainFormat for both labels, and the controller is
        /// reinitialised after the ball and glow are hidden. The roulette runs only when no tier
        /// panel is shown and startRoulette is true. For example, (false, true) runs it, and (true,
        /// true) or (false, false) does not. The non-short-circuit &amp; gives the same result here
        /// as &amp;&amp;. The awaited steps run one after another: table outro, wheel effect, text
        /// outro.
        /// </summary>
        protected async Task GoToFirstSBRPurchaseState(double maxWin, double sbrPrice, bool showTierPanel, CancellationToken disposeToken, bool startRoulette = true)
        {
            _winUpResultTextGold.ChangeText(maxWin.ToCommaSeparatedString());
            _spinForTxt.TextRenderer.Text = string.Format(_spinAgainFormat, sbrPrice);
            _spinForOutroTxt.TextRenderer.Text = string.Format(_spinAgainFormat, sbrPrice);
            HideBallAndGlow();
            _rouletteController.Reinit();
            if (!showTierPanel & startRoulette)
            {
                _rouletteController.Run();
            }

            _wheelAnimStates.PostStateMachineEvent("outro");
            _wheelTopAnimStates.PostStateMachineEvent("outro");
            LogoStates_Hide();
            await _tableBGStates.PostStateMachineEventAsync("outroSB", disposeToken).WithCancellation(disposeToken);
            BgTypeStates_GoldenBG();
            _shineSBGWstates.PostStateMachineEvent("GoldenShine");
            await _wheelEffectsStates.PostStateMachineEventAsync("SBtoGW", disposeToken).WithCancellation(disposeToken);
            await _big_txt.PostStateMachineEventAsync("BaseOutro", disposeToken).WithCancellation(disposeToken);
        }

        /// <summary>
        /// The sound and the centre effect are posted without waiting. The returned task tracks
        /// only the "show2" centre animation.
        /// </summary>
        public Task GoldenWedgeAddedAnimation(CancellationToken disposeToken)
        {
            _soundsTypeStates.PostStateMachineEvent("gold_sound");
            _wheelEffectsStates.PostStateMachineEvent("anim_center_state");
            return _centr_anim.PostStateMachineEventAsync("show2", disposeToken).WithCancellation(disposeToken);
        }

        public void GoldenWedgeTextAddedStateDisappear()
        {
            _centr_anim.PostStateMachineEvent("default");
        }

        /// <summary>
        /// When forceClose is set, the collect disappear step is skipped and the spin-for button
        /// goes straight to "up5". Otherwise the collect animation is awaited first. Both paths
        /// then await the outro, and cancellation at any point is swallowed, so the task completes
        /// normally.
        /// </summary>
        public async Task FinishGoldenWheelAnimations(CancellationToken disposeToken, bool forceClose, bool isRecovery)
        {
            HideBallAndGlow();
            DisclosureStates_Empty();

            try
            {
                if (forceClose)
                {
                    HideGoldenWheelSpinForState();
                    _spinForBtn.PostStateMachineEvent("up5");
                }
                else
                {
                    await CollectDisappear(disposeToken);
                }
                await PlayGoldenWheelOutroASync(isRecovery, disposeToken);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Starts all the outro animations together and completes once every one has finished.
        /// During recovery the info outro is replaced by an already completed task, so the info
        /// panel is left as it is.
        /// </summary>
        protected virtual Task PlayGoldenWheelOutroASync(bool isRecovery, CancellationToken disposeToken)
        {
            return Task.WhenAll(
                _tableBGStates.PostStateMachineEventAsync("outroGW", disposeToken),
                _goldenWheelLogoNew.PostStateMachineEventAsync("outro", disposeToken),
                _wheelAnimStates.PostStateMachineEventAsync("outroFinal", disposeToken),
                _wheelTopAnimStates.PostStateMachineEventAsync("outroFinal", disposeToken),
                isRecovery ? Task.CompletedTask : _infoStates.PostStateMachineEventAsync("outroInfo", disposeToken),
                _goldenWheelLogoNew.PostStateMachineEventAsync("outro", disposeToken),
                _bgTypeStates.PostStateMachineEventAsync("goldenBGOutro", disposeToken)
            ).WithCancellation(disposeToken);
        }

        protected virtual Task CollectDisappear(CancellationToken disposeToken)
        {
            return _ctaStates.PostStateMachineEventAsync("collect_disappear_new", disposeToken).WithCancellation(disposeToken);
        }

        /// <summary>
        /// Swallows cancellation, so awaiting callers never see an OperationCanceledException from
        /// the intro.
        /// </summary>
        public async Task GoldenWheelLogoNew(CancellationToken disposeToken)
        {
            try
            {
                await _goldenWheelLogoNew.PostStateMachineEventAsync("intro", disposeToken).WithCancellation(disposeToken);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// ShowGWInfo runs even when "goTop" was cancelled, so the logo, info and spin states are
        /// still applied.
        /// </summary>
        public virtual async Task GoldenWheelLogoNewState(CancellationToken disposeToken)
        {
            try
            {
                await _goldenWheelLogoNew.PostStateMachineEventAsync("goTop", disposeToken).WithCancellation(disposeToken);
            }
            catch (OperationCanceledException)
            {
            }

            ShowGWInfo();
        }

        protected void ShowGWInfo()
        {
            LogoStates_GoldenWheelLogoNewState();
            InfoStates_IntroInfo();
            ShowGoldenWheelSpinState();
        }

        public virtual void ShowGoldenWheelSpinState()
        {
            CtaStates_SpinGoldNewAppear();
        }

        protected virtual void HideGoldenWheelSpinForState()
        {
            CtaStates_SpinGoldNewPaymentAppear();
        }

        /// <summary>
        /// Bronze posts nothing, and so does any tier not listed. The other tiers map to panel
        /// background events; for example, VIP maps to "tpRoyal" and YellowDiamond to "tpBlack".
        /// Cancellation during the transition is swallowed.
        /// </summary>
        public async Task SelectTierAsync(TrsStatusType tier, CancellationToken disposeToken)
        {
            try
            {
                switch (tier)
                {
                    case (TrsStatusType.Bronze):
                        break;
                    case (TrsStatusType.Silver):
                        await _tirePanelBgStates.PostStateMachineEventAsync("tpSilver", disposeToken).WithCancellation(disposeToken);
                        break;
                    case (TrsStatusType.Gold):
                        await _tirePanelBgStates.PostStateMachineEventAsync("tpGold", disposeToken).WithCancellation(disposeToken);
                        break;
                    case (TrsStatusType.Platinum):
                        await _tirePanelBgStates.PostStateMachineEventAsync("tpPlatinum", disposeToken).WithCancellation(disposeToken);
                        break;
                    case (TrsStatusType.Diamond):
                        await _tirePanelBgStates.PostStateMachineEventAsync("tpDiamond", disposeToken).WithCancellation(disposeToken);
                        break;
                    case (TrsStatusType.VIP):
                        await _tirePanelBgStates.PostStateMachineEventAsync("tpRoyal", disposeToken).WithCancellation(disposeToken);
                        break;
                    case (TrsStatusType.YellowDiamond):
                        await _tirePanelBgStates.PostStateMachineEventAsync("tpBlack", disposeToken).WithCancellation(disposeToken);
                        break;
                }
            }
            catch (OperationCanceledException)
            {
            }

        }

        public void EnableOddsDisclosure()
        {
            DisclosureStates_Show();
        }

        /// <summary>
        /// _isCanceled is set first so that later Update calls skip the controller. The BallStopped
        /// handler is detached before the controller is disposed, so the controller cannot call
        /// back into this screen after that point.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _isCanceled = true;

            if (_rouletteController != null)
            {
                _rouletteController.BallStopped -= OnBallStopped;
                _rouletteController.Dispose();
            }

            base.Dispose(disposing);
        }
       
        //stateMachines
        public void WheelStates_HideWheel()
        {
            // This method and the ones below send events straight through StateMachine.SendEvent
            // instead of PostStateMachineEvent.
            _wheelStates.StateMachine.SendEvent("hideWheel");
        }

        /// <summary>
        /// Sends "wheelNew", the state that SetSuperBonusWheelBackground selects.
        /// </summary>
        public void WheelStates_WheelNew()
        {
            _wheelStates.StateMachine.SendEvent("wheelNew");
        }

        /// <summary>
        /// Sends "wheelNewRecovery", which GoToSBRecoveryState uses when it enters the recovery
        /// flow.
        /// </summary>
        public void WheelStates_WheelNewRecovery()
        {
            _wheelStates.StateMachine.SendEvent("wheelNewRecovery");
        }

        public void WheelStates_GoldenWheel()
        {
            _wheelStates.StateMachine.SendEvent("goldenWheel");
        }

        public void BgTypeStates_Hide()
        {
            _bgTypeStates.StateMachine.SendEvent("hide");
        }

        public void BgTypeStates_RedBG()
        {
            _bgTypeStates.StateMachine.SendEvent("redBG");
        }
    }
}
