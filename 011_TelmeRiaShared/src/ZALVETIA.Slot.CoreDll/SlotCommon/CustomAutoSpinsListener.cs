/*
 * Obsolete autospin listener that installs lazily built spin animations on game-state-machine
 * transitions. Autospin mode builds start-spin plans with the free-spin sound model and autospin
 * line animations. Regular mode uses the regular sound model and regular line animations, and puts
 * back the stop action captured in autospin mode.
 */
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Footer;

using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

using System;

namespace TelmeRia.Slot.SlotCommon
{
    [Obsolete("Dont use it, its connected with action plan builder")]
    internal class CustomAutoSpinsListener : AutoSpinGameLogicComponentListener
    {
        private Monosyne.Actions.Interval.AbstractIntervalAction _baseRegularStopAnimation;

        public CustomAutoSpinsListener(FooterComponent footerComponent, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IStageHolder stageHolder) : base(footerComponent, faceliftFeatureChecker, gameSession, stageHolder)
        {
        }

        protected override void CreateAutoSpinAnimation()
        {
            // The stop action is captured only on the first call and kept across later calls;
            // autospin mode leaves MakeRequestToStopRegularSpin unchanged.
            if (_baseRegularStopAnimation == null)
            {
                _baseRegularStopAnimation = _gameStateMachine.MakeRequestToStopRegularSpin.TransitionAction;
            }
            _gameStateMachine.IdleToMakeRequest.SetLazyAnimation(() => ActionPlanBuilder.BuildStartSpinPlan(_reelsGame.GameConfig.RegularSpinConfig, _reelsGame.GameEnvironment.FreeSpinSoundModel, _reelsGame.GameConfig.AnticipationConfig));
            _gameStateMachine.RegularSpinToIdle.SetLazyAnimation((r) => ActionPlanBuilder.BuildAutoSpinsLineAnimation(r.WinLines, r.ViewReels, _reelsGame.GameConfig.FreeSpinConfig, _reelsGame.GameEnvironment.FreeSpinSoundModel));
        }

        protected override void CreateRegularSpinAnimation()
        {
            _gameStateMachine.IdleToMakeRequest.SetLazyAnimation(() => ActionPlanBuilder.BuildStartSpinPlan(_reelsGame.GameConfig.RegularSpinConfig, _reelsGame.GameEnvironment.RegularSpinSoundModel, _reelsGame.GameConfig.AnticipationConfig));
            // The lambda reads the field when run, so it yields the action captured by
            // CreateAutoSpinAnimation, or null if that has not yet run.
            _gameStateMachine.MakeRequestToStopRegularSpin.SetLazyAnimation((r) => this._baseRegularStopAnimation);
            _gameStateMachine.RegularSpinToIdle.SetLazyAnimation((r) => ActionPlanBuilder.BuildRegularLineAnimation(r.WinLines, r.ViewReels, _reelsGame.GameConfig.RegularSpinConfig, _reelsGame.GameEnvironment.RegularSpinSoundModel));
        }
    }
}
