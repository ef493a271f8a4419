/*
 * Animates regular spins and auto spins for a scaled game with several reel engines. In both
 * regular and auto mode, win lines are drawn on the first engine only, and auto spins use that
 * engine's free-spin config. The reel stop runs the engines in series with anticipation. Each
 * engine stops through a stop action with landing animation that receives the anticipation sound
 * loaded in Initialize, so Initialize must run first.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot137.Animations.Actions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot339.AnimationComponents
{
    internal class Slot339RegularSpinAnimationComponent: MultiEngineScaleRegularSpinAnimationComponent
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly ISlotSceneProvider _sceneProvider;
        private SoundPlayerNode _anticipationSound;

        public Slot339RegularSpinAnimationComponent(IList<ILandingAnimator> landingAnimators, IMultiReelEngine multiReelEngine, ISlotSceneProvider sceneProvider)
        {
            _landingAnimators = landingAnimators;
            _multiReelEngine = multiReelEngine;
            _sceneProvider = sceneProvider;
        }

        /// <summary>
        /// Uses the whole response's view reels and win lines together with engine 0's line model
        /// and render objects. It also passes the inherited wild, bonus and scatter icon indexes.
        /// </summary>
        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        => new SeriesAction(new Slot137RegularSpinLineAction(_multiReelEngine.ReelEngines[0],
                response.ViewReels, response.WinLines, _slotParams.MultiLineModels[0],
                _linesRenderObjects[0], GetRegularSpinConfig(), "repeated",
                _wildsIconsIndexes,
                _bonusIconsIndexes, _scatterIconsIndexes, soundModelFactory.GetWinSound()));

        public override void Initialize()
        {
            base.Initialize();
            _anticipationSound = _sceneProvider.SoundScene.FindById<AbstractNode>("anticipationStart").ExtractSound();
        }

        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        => new SeriesAction(new AutoSpinLineAction(_reelEngines[0],
                    response.WinLines, _slotParams.MultiLineModels[0], _linesRenderObjects[0], _gameConfigs[0].FreeSpinConfig, soundModelFactory.GetWinSound()));

        /// <summary>
        /// The landing animators first receive the Stop state through ProcessResponse, before the
        /// stop actions that use them are built. Each engine i then gets its own sub-view reels,
        /// its spin config from slot state, its anticipation config and its anticipator.
        /// </summary>
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs,
                i => new Slot339SlotStopActionWithLandingAnimation(i,
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    _slotState.GetSpinConfig(_gameConfigs[i]),
                    _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator[i],
                    _landingAnimators,
                    true,
                    _anticipationSound, 3));
        }
    }
}
