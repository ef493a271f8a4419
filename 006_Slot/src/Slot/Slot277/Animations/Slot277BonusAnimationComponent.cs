/*
 * Builds the reel-stop and bonus animations for a multi-engine slot by overriding two factory
 * methods of its scale bonus base class. The stop path first hands the Stop state and the landing
 * animators to BaseLandingAnimator. It then builds an anticipated stop action for each engine that
 * also receives those animators. The bonus path plays a line animation on all engines in parallel.
 * When the condition named IsSuperFreeSpinsBonus holds, it follows that animation with the
 * average-bet indicator's win animation and activation sound.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot277.AverageBet;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot277.Animations
{
    internal class Slot277BonusAnimationComponent : MultiEngineScaleBonusAnimationComponent
    {
        #region Fields

        /// <summary>
        /// Screen whose indicator win animation and activation sound close the bonus animation when
        /// the super free spins condition holds.
        /// </summary>
        private readonly Slot277AverageBetIndicatorScreen _averageBetIndicator;
        private readonly IStageHolder _stageHolder;
        /// <summary>
        /// The same list instance is given to BaseLandingAnimator.ProcessResponse and to every
        /// engine's stop action.
        /// </summary>
        private readonly IList<ILandingAnimator> _landingAnimators;
        /// <summary>
        /// Resolved once in the constructor and checked each time a bonus animation is built, so
        /// its answer reflects the game state at that moment.
        /// </summary>
        private readonly ICondition _isFreeSpinsBonus;

        #endregion

        #region Constructor

        public Slot277BonusAnimationComponent(Slot277AverageBetIndicatorScreen averageBetIndicator,
                                              IStageHolder stageHolder,
                                              IList<ILandingAnimator> landingAnimators,
                                              IConditionProvider conditionProvider)
        {
            _averageBetIndicator = averageBetIndicator;
            _stageHolder = stageHolder;
            _landingAnimators = landingAnimators;
            _isFreeSpinsBonus = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsBonus");
        }

        #endregion

        #region Protected Override Methods

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // Done before the per-engine actions are created, so the animators have processed the
            // Stop state by the time those actions receive them.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            // The lambda receives the engine index i and picks that engine's reel engine, sub-view
            // reels, spin config, anticipation config and anticipator activator; for engine 2,
            // every indexed lookup uses index 2.
            return _reelEngines.CreateAnticipationAllEnginesSeriesAction(_gameConfigs,
                                                                         i => new SequentialAnticipatedSlotStopActionWithLandingAnimation(i, _reelEngines[i],
                                                                             _responseHolder.SubViewReels[i],
                                                                             _slotState.GetSpinConfig(_gameConfigs[i]),
                                                                             _gameConfigs[i].AnticipationConfig,
                                                                             GetRegularSoundModel(),
                                                                             MachineEnvironment.AnticipatorActivator[i],
                                                                             _landingAnimators,
                                                                             true));
        }
        #endregion

        protected override AbstractIntervalAction CreateBonusAnimation(SpinResponse r)
        {
            // One action is built for every engine and they run in parallel; each gets that
            // engine's win lines, line model and render objects, the repeated mode string, the
            // regular win sound and the icon indices of that engine's bonus icons.
            var allSparkleAnimation = _reelEngines.CreateAllEnginesParallelAction(i =>
                                                                                      new Slot277BonusLineAction(_reelEngines[i],
                                                                                                                 _responseHolder.SubViewReels[i],
                                                                                                                 _responseHolder.SubWinLines[i],
                                                                                                                 _slotParams.MultiLineModels[i],
                                                                                                                 _linesRenderObjects[i],
                                                                                                                 _slotState.GetSpinConfig(_gameConfigs[i]),
                                                                                                                 "repeated",
                                                                                                                 GetRegularSoundModel().GetWinSound(),
                                                                                                                 _slotParams.Params[i].BonusIcons
                                                                                                                                      .Select(icon => icon.IconIndex)
                                                                                                                                      .ToList()));

            // Evaluated when the animation is built, not when it plays.
            if (_isFreeSpinsBonus.IsSatisfied())
            {
                // The indicator steps start only after the line animation finishes; then the win
                // animation and activation sound start together, and the step ends when both tasks
                // complete. The stage cancellation token is read here, when the sequence is built,
                // while the tasks themselves are created only when the lambda is invoked with a
                // token.
                return new SequenceInterval(allSparkleAnimation,
                                            new LazyTaskAction(token => Task.WhenAll(_averageBetIndicator.IndicatorWinAnimationAsync(token),
                                                                                     _averageBetIndicator.PlayActivateSoundAsync(token)),
                                                               _stageHolder.CurrentStage.StageCancellationToken));
            }

            // Without the condition, the line animation alone is the whole bonus animation.
            return allSparkleAnimation;
        }
    }
}
