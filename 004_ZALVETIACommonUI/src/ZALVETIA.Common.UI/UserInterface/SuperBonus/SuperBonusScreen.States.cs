/*
 * Adds to SuperBonusScreen one-line methods that drive its animated nodes. Each method sends a
 * single event to a single node's state machine and returns nothing a caller could await. The
 * fields must be set before any of these is called, or the call fails on a null node. Several
 * nodes take more than one event here, such as _ctaStates and _tooltip. Some event names go to
 * more than one node, as RedBG goes to _multiplierDice, _multiplier and _text_pocket_states.
 */
namespace ZALVETIA.Common.UI.UserInterface.SuperBonus
{
    /// <summary>
    /// The screen's state-machine calls that its layout generated and that no file holds: each sends one of the
    /// <see cref="States"/> events to the state machine of the node named by the method (the same form as
    /// WheelStates_HideWheel and BgTypeStates_Hide beside them).
    /// </summary>
    public partial class SuperBonusScreen
    {
        public void BallAnimStates_BallSoundOff() => _ballAnimStates.StateMachine.SendEvent(States.BallSoundOff);
        public void BgTypeStates_GoldenBG() => _bgTypeStates.StateMachine.SendEvent(States.GoldenBG);
        public void BgTypeStates_RedBGOutro() => _bgTypeStates.StateMachine.SendEvent(States.RedBGOutro);
        /// <summary>
        /// The method names drop the underscores of their fields: BigTxt targets _big_txt,
        /// GpTimeLeft targets _gp_time_left and TextPocketStates targets _text_pocket_states.
        /// </summary>
        public void BigTxt_BaseIntro() => _big_txt.StateMachine.SendEvent(States.BaseIntro);
        public void CollectBtn_Disabled() => _collectBtn.StateMachine.SendEvent(States.Disabled);
        public void CollectBtn_Init() => _collectBtn.StateMachine.SendEvent(States.Init);
        public void CtaStates_PlayDisappear() => _ctaStates.StateMachine.SendEvent(States.PlayDisappear);
        /// <summary>
        /// The four SpinGoldNew methods and PlayDisappear all go to the same _ctaStates node, so
        /// whichever event that node receives last decides its state.
        /// </summary>
        public void CtaStates_SpinGoldNewAppear() => _ctaStates.StateMachine.SendEvent(States.SpinGoldNewAppear);
        public void CtaStates_SpinGoldNewDiceAppear() => _ctaStates.StateMachine.SendEvent(States.SpinGoldNewDiceAppear);
        public void CtaStates_SpinGoldNewDicePaymentAppear() => _ctaStates.StateMachine.SendEvent(States.SpinGoldNewDicePaymentAppear);
        public void CtaStates_SpinGoldNewPaymentAppear() => _ctaStates.StateMachine.SendEvent(States.SpinGoldNewPaymentAppear);
        public void CutPrizeLabel_HideLabel() => _cutPrizeLabel.StateMachine.SendEvent(States.HideLabel);
        public void CutPrizeLabel_ShowLabel() => _cutPrizeLabel.StateMachine.SendEvent(States.ShowLabel);
        public void DialogStates_BustedIntro() => _dialogStates.StateMachine.SendEvent(States.BustedIntro);
        public void DialogStates_JackpotIntro() => _dialogStates.StateMachine.SendEvent(States.JackpotIntro);
        public void DiceDeluxeStates_CollectDiceDD() => _diceDeluxeStates.StateMachine.SendEvent(States.CollectDiceDD);
        public void DiceDeluxeStates_IntroDelayDD() => _diceDeluxeStates.StateMachine.SendEvent(States.IntroDelayDD);
        public void DiceDeluxeStates_OutroDD() => _diceDeluxeStates.StateMachine.SendEvent(States.OutroDD);
        public void DiceSpotlightStates_Intro() => _diceSpotlightStates.StateMachine.SendEvent(States.Intro);
        public void DisclosureStates_Empty() => _disclosureStates.StateMachine.SendEvent(States.Empty);
        public void DisclosureStates_Show() => _disclosureStates.StateMachine.SendEvent(States.Show);
        public void GoldenCollectBtn_Init() => _goldenCollectBtn.StateMachine.SendEvent(States.Init);
        public void GoldenWheelLogoNew_GoTop() => _goldenWheelLogoNew.StateMachine.SendEvent(States.GoTop);
        public void GoldenWheelLogoNew_GoTopGolden() => _goldenWheelLogoNew.StateMachine.SendEvent(States.GoTopGolden);
        /// <summary>
        /// TimeFormat1 and TimeFormat2 are the two formats of the time-left node. Each call sends
        /// only the format event and writes no text.
        /// </summary>
        public void GpTimeLeft_TimeFormat1() => _gp_time_left.StateMachine.SendEvent(States.TimeFormat1);
        public void GpTimeLeft_TimeFormat2() => _gp_time_left.StateMachine.SendEvent(States.TimeFormat2);
        public void InfoStates_IntroInfo() => _infoStates.StateMachine.SendEvent(States.IntroInfo);
        public void LogoStates_GoldenWheelLogoNewState() => _logoStates.StateMachine.SendEvent(States.GoldenWheelLogoNewState);
        public void LogoStates_Hide() => _logoStates.StateMachine.SendEvent(States.Hide);
        public void MultiplierDice_RedBG() => _multiplierDice.StateMachine.SendEvent(States.RedBG);
        /// <summary>
        /// MultiplierDice_RedBG and Multiplier_RedBG send the same RedBG event to two separate
        /// nodes. Each call changes only its own node.
        /// </summary>
        public void Multiplier_RedBG() => _multiplier.StateMachine.SendEvent(States.RedBG);
        /// <summary>
        /// CollectBtn, GoldenCollectBtn and NewCollectBtn are three separate nodes. Disabled here
        /// reaches only _newCollectBtn, and CollectBtn_Disabled reaches only _collectBtn.
        /// </summary>
        public void NewCollectBtn_Disabled() => _newCollectBtn.StateMachine.SendEvent(States.Disabled);
        public void NewCollectBtn_Up() => _newCollectBtn.StateMachine.SendEvent(States.Up);
        public void SbAnimStatesDice_Outro() => _sbAnimStatesDice.StateMachine.SendEvent(States.Outro);
        public void SbAnimStatesDice_OutroFade() => _sbAnimStatesDice.StateMachine.SendEvent(States.OutroFade);
        public void SectorGlowSates_HideSectorGlow() => _sectorGlowSates.StateMachine.SendEvent(States.HideSectorGlow);
        public void Soundmaster_DiceManyOn() => _soundmaster.StateMachine.SendEvent(States.DiceManyOn);
        public void SoundsTypeStates_CoinsDelaySound() => _soundsTypeStates.StateMachine.SendEvent(States.CoinsDelaySound);
        /// <summary>
        /// Up4 and Up4Dice both target _spinForBtn and differ only in the event sent.
        /// </summary>
        public void SpinForBtn_Up4() => _spinForBtn.StateMachine.SendEvent(States.Up4);
        public void SpinForBtn_Up4Dice() => _spinForBtn.StateMachine.SendEvent(States.Up4Dice);
        public void TextPocketStates_RedBG() => _text_pocket_states.StateMachine.SendEvent(States.RedBG);
        public void TextPocketStates_VioletBG() => _text_pocket_states.StateMachine.SendEvent(States.VioletBG);
        public void Tooltip_Default() => _tooltip.StateMachine.SendEvent(States.Default);
        public void Tooltip_Tooltip() => _tooltip.StateMachine.SendEvent(States.Tooltip);
        public void WedgeGlowState_Show() => _wedgeGlowState.StateMachine.SendEvent(States.Show);
        public void WedgesStates_Hide() => _wedgesStates.StateMachine.SendEvent(States.Hide);
        /// <summary>
        /// OutroFinal is sent by two methods to two nodes, _wheelAnimStates and
        /// _wheelTopAnimStates, and each call reaches only one of them.
        /// </summary>
        public void WheelAnimStates_OutroFinal() => _wheelAnimStates.StateMachine.SendEvent(States.OutroFinal);
        public void WheelFrameStates_Golden() => _wheelFrameStates.StateMachine.SendEvent(States.Golden);
        public void WheelTopAnimStates_OutroFinal() => _wheelTopAnimStates.StateMachine.SendEvent(States.OutroFinal);
    }
}
