/*
 * Builds the regular-spin stop and win-line animations for a multi-engine slot. To stop the reels,
 * it first passes the landing animators to BaseLandingAnimator.ProcessResponse with the Stop
 * state. It then asks MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction for one
 * Slot141SlotStopAction per engine index. Line display is a single Slot141RegularSpinLineAction
 * that covers every engine at once. The slot config, jackpot helper, reel finder and the same
 * landing animator list are handed to every stop action.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot141.WildReel;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot141.Animation
{
    internal class Slot141RegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
        private readonly Slot141Config _slotConfig;
        private readonly IMultiIconsJackpotHelper _jackpotHelper;
        private readonly IReelFinder _reelFinder;
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot141RegularSpinAnimationComponent(Slot141Config slotConfig, IMultiIconsJackpotHelper jackpotHelper,
            IReelFinder reelFinder, IList<ILandingAnimator> landingAnimators)
        {
            _slotConfig = slotConfig;
            _jackpotHelper = jackpotHelper;
            _reelFinder = reelFinder;
            _landingAnimators = landingAnimators;
        }

        /// <summary>
        /// Spin configs are resolved per engine from the current slot state, giving a list aligned
        /// with _reelEngines by index. "repeated" is the animation name handed on to each
        /// single-line blink.
        /// </summary>
        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            var spinConfigs = new List<ISpinConfig>();
            for (var i = 0; i < _reelEngines.Count; ++i)
            {
                spinConfigs.Add(MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]));
            }

            return new Slot141RegularSpinLineAction(_reelEngines, _responseHolder.SubViewReels, _responseHolder.SubWinLines,
                _slotParams.MultiLineModels, _linesRenderObjects, spinConfigs, "repeated",
                _multiWildsIndexes, _multiBonusIndexes, _multiScattersIndexes, soundModelFactory.GetWinSound());
        }

        /// <summary>
        /// Unlike the free-spin stop, each Slot141SlotStopAction gets the whole engine list plus
        /// its own index i and the full response holder. It takes its sound model from
        /// GetRegularSoundModel() rather than from a parameter.
        /// </summary>
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines,
                _gameConfigs,
                i => new Slot141SlotStopAction(_reelEngines, i,
                    _responseHolder,
                    _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator[i],
                    _slotConfig,
                    _jackpotHelper,
                    _reelFinder,
                    _landingAnimators));
        }
    }
}
