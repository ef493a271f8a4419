/*
 * Drives the free-spin and respin reel animations for a game with several reel engines. Initialize
 * loads the anticipation sound, and the respin stop sequence hands it to each engine's stop action
 * with landing animation. The stop-to-respin transitions play nothing. Scatter wins animate on
 * every engine at once, while free-spin win lines play on engine 0 only. A plain free-spin stop
 * stops all engines in parallel. The reel engines, game configs, response holder and slot state
 * used here are inherited, since this class does not declare them.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot137.Animations.Actions;
using TelmeRia.Slot.Slot.Slot287.FreeSpins;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot339.AnimationComponents
{
    internal class Slot339FreeSpinAnimationComponent: MultiEngineRespinFreeSpinAnimationComponent
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IList<ILandingAnimator> _landingAnimators;
        /// <summary>
        /// This is set only in Initialize and stays null until then, so the respin stop sequence
        /// must not be built before Initialize runs.
        /// </summary>
        private SoundPlayerNode _anticipationSound;
        private readonly IMultiGameConfig _multiGameConfig;
        protected SoundPlayerNode FsSound;

        public Slot339FreeSpinAnimationComponent(IGameStateMachine<SpinResponse> stateMachine, IMultiReelEngine multiReelEngine, IReelSoundModel soundModel, ISlotSceneProvider sceneProvider, IList<ILandingAnimator> landingAnimators, IMultiGameConfig multiGameConfig) : base(stateMachine)
        {
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _sceneProvider = sceneProvider;
            _landingAnimators = landingAnimators;
            _multiGameConfig = multiGameConfig;
        }

        public override void Initialize()
        {
            base.Initialize();
            _anticipationSound = _sceneProvider.SoundScene.FindById<AbstractNode>("anticipationStart").ExtractSound();
        }

        /// <summary>
        /// Both stop-to-respin transitions return an empty zero-length action, so nothing is
        /// animated between the stop and the respins.
        /// </summary>
        protected override AbstractIntervalAction StopToBeginRespinsAnimation(SpinResponse current) => new EmptyIntervalAction(0);

        protected override AbstractIntervalAction StopToRespinsAnimation(SpinResponse current) => new EmptyIntervalAction(0);

        /// <summary>
        /// Builds one stop action per engine index i, and MultiEngineUtils chains them in series
        /// with anticipation drawn from the engine configs. Each stop uses engine i's sub-view
        /// reels and its spin config from slot state, the regular sound model rather than the
        /// free-spin one, engine i's anticipator, the shared landing animators and the sound loaded
        /// in Initialize.
        /// </summary>
        protected override AbstractIntervalAction MakeRequestToStopBeginRespinsAnimation(SpinResponse current)
            => MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs,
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

        /// <summary>
        /// Runs one scatter line action per engine in parallel. Each is fed the whole response's
        /// view reels and win lines, plus that engine's line model, render objects and scatter icon
        /// indexes, with the regular spin config and regular sounds.
        /// </summary>
        protected override AbstractIntervalAction CreateScatterAnimation(SpinResponse response)
            => MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new Slot287ScatterLineAction(_reelEngines[i], response.ViewReels, response.WinLines, _slotParams.MultiLineModels[i],
                    _linesRenderObjects[i], _gameConfigs[i].RegularSpinConfig,
                    "repeated",
                    GetRegularSoundModel().GetWinSound(), GetRegularSoundModel().GetStartSpinSound(),
                    _slotParams.Params[i].ScatterIcons.Select(icon => icon.IconIndex)));

        /// <summary>
        /// Free-spin win lines are drawn on engine 0 alone and use the free-spin sound model's win
        /// sound.
        /// </summary>
        protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse response, ISpinConfig config)
            => new SeriesAction(new Slot137FreeSpinLineAction(_reelEngines[0],
                response.WinLines, _slotParams.MultiLineModels[0],
                _linesRenderObjects[0], config,
                MachineEnvironment.FreeSpinSoundModel.GetWinSound()));

        /// <summary>
        /// For each engine in parallel, this plays the reel stop sound, stops every reel on that
        /// engine's sub-view reels, waits that engine's free-spin SpinStopDelay and then waits for
        /// the slot to stop.
        /// </summary>
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig, IReelSoundModel soundModel)
            => MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngine.ReelEngines, i =>
                new SlotStopActionBuilder(_multiReelEngine.ReelEngines[i], _soundModel, BuildType.Animation)
                    .AddReelStopSound().AddReelStopAction(
                        (rb, reelIndex) =>
                        {
                            // The condition always returns true, so every reel gets its stop.
                            rb.AddReelStopIf(_responseHolder.SubViewReels[i][reelIndex], () => true);
                        }, BuildType.Animation)
                    .AddDelay(_multiGameConfig.GameConfigs[i].FreeSpinConfig.SpinStopDelay)
                    .AddWaitSlotStop().Build());
    }
}
