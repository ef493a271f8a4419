/*
 * Builds the start-spin animation for free spins on a multi-engine machine. When the current
 * response's freeSpinModeId equals RainbowBonusModeId, it waits Delay and then starts only the
 * engine, and its lines object, at index RainbowBonusModeId. That start uses a single reel 0, the
 * regular spin config's acceleration duration and the configured rainbow speed, and it waits until
 * that reel has accelerated. In every other mode, every engine starts in parallel with its own
 * free spin config, anticipation config, lines object and the free spin start sound. The
 * anticipator is looked up by engine index and is null when no activator is set.
 */
namespace TelmeRia.Slot.Slot.Slot363.AnimationComponents
{
    using TelmeRia.Core;
    using TelmeRia.Core.BaseGame.Config;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Core.ReelsSceneObjects;
    using TelmeRia.Core.Sounds;
    using TelmeRia.Shared.Slot.Actions.ActionBuilders;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Slot.Actions;
    using TelmeRia.Slot.Actions.Lines;
    using TelmeRia.Slot.MultiEngine;
    using TelmeRia.Slot.MultiEngine.Actions.Lines;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;

    /// <summary>
    /// Covers rainbow free spin mode
    /// </summary>
    internal class Slot363MultiEngineFreeSpinAnimationComponent : MultiEngineFreeSpinAnimationComponent
    {
        /// <summary>
        /// Passed to DelayAction before the rainbow bonus engine starts.
        /// </summary>
        private const int Delay = 2000;
        
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot363Config _config;
        private readonly IGameConfig _gameConfig;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineReelsLinesObject _linesObject;

        public Slot363MultiEngineFreeSpinAnimationComponent(IResponseProvider<SpinResponse> responseProvider, 
        Slot363Config config, 
        IGameConfig gameConfig, 
        IMultiReelEngine multiReelEngine, 
        IReelSoundModel soundModel, 
        IMultiEngineReelsLinesObject linesObject)
        {
            _responseProvider = responseProvider;
            _config = config;
            _gameConfig = gameConfig;
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _linesObject = linesObject;
        }

        protected override AbstractIntervalAction CreateStartSpinAnimation(ISpinConfig spinConfig)
        {
            // Reads Current without a null check, so a response must be present before free spins
            // start.
            if (_responseProvider.Current.freeSpinModeId == _config.RainbowBonusModeId)
            {
                // Series order: the delay finishes before the single engine begins to spin.
                return new SeriesAction(
                    new DelayAction(Delay),
                    new SlotStartActionBuilder((IReelEngine) _multiReelEngine.ReelEngines[_config.RainbowBonusModeId],
                            _soundModel,
                            _linesObject.MultiLinesRenderObjects[_config.RainbowBonusModeId],
                            _gameConfig.RegularSpinConfig,
                            BuildType.Immediately)
                        .AddSingleReelStart(0, (b, reelIndex) =>
                        {
                            // Accelerates the reel over the regular config's acceleration duration
                            // up to RainbowBonusSpinSpeed, then waits until that speed is reached
                            // before the built action ends.
                            b.AddStartSpin(_gameConfig.RegularSpinConfig.AccelerationDuration,
                                    _config.RainbowBonusSpinSpeed, 1)
                                .AddWaitReelAccelerated();
                        }, BuildType.Parallel)
                        .Build());
            }

            //duplicate MultiEngineFreeSpinAnimationComponent
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new StartSpinAction(
                    _reelEngines[i], 
                    MachineEnvironment.AnticipatorActivator?[i], 
                    _gameConfigs[i].AnticipationConfig, 
                    _linesRenderObjects[i],
                    MachineEnvironment.FreeSpinSoundModel.GetStartSpinSound(),
                    _gameConfigs[i].FreeSpinConfig
                ));
        }
    }
}
