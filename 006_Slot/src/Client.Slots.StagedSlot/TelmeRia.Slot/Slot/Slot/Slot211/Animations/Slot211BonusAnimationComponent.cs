/*
 * Builds the win-line and reel-stop actions for this slot's multi-engine reels, indexing every
 * base-class collection by the engine number i. CreateBonusAnimation runs one
 * Slot211BonusLineAction per engine in parallel, each fed with that engine's view reels, win
 * lines, line model, line renderers, spin config, win sound and bonus icon indices. It then chains
 * the multiplier component's change action after them. CreateSlotStopAction first passes the Stop
 * state to the landing animators. It then builds one Slot196SlotStopAction per engine, with
 * anticipation, and runs them in series across engines.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot196.Animations;
using TelmeRia.Slot.Slot.Slot211.Animations.Actions;

namespace TelmeRia.Slot.Slot.Slot211.Animations
{
    internal class Slot211BonusAnimationComponent : MultiEngineBonusAnimationComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot211MultiplierFeatureComponent _multiplierFeatureComponent;
        /// <summary>
        /// Used twice: passed to BaseLandingAnimator.ProcessResponse and handed to every per-engine
        /// stop action.
        /// </summary>
        protected readonly IList<ILandingAnimator> _landingAnimators;

        public Slot211BonusAnimationComponent(IList<ILandingAnimator> landingAnimators, IGameStateMachine<SpinResponse> stateMachine, Slot211MultiplierFeatureComponent multiplierFeatureComponent)
        {
            _stateMachine = stateMachine;
            _multiplierFeatureComponent = multiplierFeatureComponent;
            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction CreateBonusAnimation(SpinResponse response)
        {
            var action = MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines,
                i => new Slot211BonusLineAction(
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    _responseHolder.SubWinLines[i],
                    _slotParams.MultiLineModels[i],
                    _linesRenderObjects[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    "repeated",
                    GetRegularSoundModel().GetWinSound(),
                    _slotParams.Params[i].BonusIcons.Select(icon => icon.IconIndex).ToList()));
            // GetChangeMultiplierAction runs here, when the animation is built and not when it
            // plays. Its comparison with the stored progress, and its update of that progress,
            // happen before any line animation starts. The sequence makes the multiplier animation
            // begin only after every engine's line action has finished.
            return new SequenceInterval(action, _multiplierFeatureComponent.GetChangeMultiplierAction());
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse r)
        {
            // Runs before the stop actions are created, with the same landing animator list that
            // each stop action receives.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines,
                _gameConfigs,
                i => new Slot196SlotStopAction(
                    i,
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator[i],
                    _landingAnimators,
                    true,
                    GetAnticipatorSound()));
        }

        /// <summary>
        /// Returns null here, so each stop action gets a null anticipator sound unless a subclass
        /// overrides this.
        /// </summary>
        protected virtual SoundPlayerNode GetAnticipatorSound()
        {
            return null;
        }
    }
}
