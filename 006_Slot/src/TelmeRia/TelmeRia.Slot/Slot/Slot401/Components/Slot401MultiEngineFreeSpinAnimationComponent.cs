/*
 * Builds the free spin start and stop animations of a multi-engine slot, mostly from its first
 * reel engine. Initialize sets empty animations for the transitions into free spins and out of
 * them. The start animation stops animations on every engine, clears the lines, spins up the first
 * engine's reels with free spin timings, and waits until they are accelerated. The stop action
 * stops each reel on the current response's view reels, waits the free spin stop delay plus the
 * landing animators' summed delays for that reel, and then waits for the slot to stop.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot401.Components
{
    internal class Slot401MultiEngineFreeSpinAnimationComponent : MultiEngineFreeSpinAnimationComponent
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        /// <summary>
        /// Used here only to add per-reel delays to the stop action.
        /// </summary>
        private IList<ILandingAnimator> _landingAnimators;

        private readonly IMultiReelEngine _multiReelEngine;

        private readonly IGameConfig _gameConfig;

        private readonly IReelSoundModel _soundModel;

        private readonly IMultiEngineReelsLinesObject _linesObject;

        public Slot401MultiEngineFreeSpinAnimationComponent(
            IMultiReelEngine multiReelEngine,
            IGameConfig gameConfig,
            IReelSoundModel soundModel,
            IMultiEngineReelsLinesObject linesObject,
            IList<ILandingAnimator> landingAnimators,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _multiReelEngine = multiReelEngine;
            _gameConfig = gameConfig;
            _soundModel = soundModel;
            _linesObject = linesObject;
            _landingAnimators = landingAnimators;
            _responseProvider = responseProvider;
        }

        public override void Initialize()
        {
            base.Initialize();

            // Runs after base.Initialize, so these two empty animations are set last.
            GameStateMachine.StopToFreeSpin.SetLazyAnimation(() => new EmptyIntervalAction());
            GameStateMachine.StopToEndFreeSpin.SetLazyAnimation(() => new EmptyIntervalAction());
        }

        protected override AbstractIntervalAction CreateStartSpinAnimation(ISpinConfig spinConfig)
        {
            // Only the first engine and the first lines render object go to the builder, while the
            // custom action below stops animations on every engine.
            return new SlotStartActionBuilder(_multiReelEngine.ReelEngines.First(), _soundModel, _linesObject.MultiLinesRenderObjects.First(), _gameConfig.FreeSpinConfig, BuildType.PlayNow)
                .AddCustom(
                    new FuncIntervalAction(
                        () => _multiReelEngine.ReelEngines.ForEach(x => x.StopAllAnimations()), true))
                .AddClearLines()
                .AddReelsStart(
                    (b, i) =>
                        b.AddStartSpinWithDelayBetweenReels(
                                _gameConfig.FreeSpinConfig.AccelerationDuration,
                                _gameConfig.FreeSpinConfig.SpinSpeed,
                                _gameConfig.FreeSpinConfig.SpinStartDelay,
                                1)
                            .AddWaitReelAccelerated(),
                    BuildType.PlayNow)
                .Build();
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig, IReelSoundModel soundModel)
        {
            return new SlotStopActionBuilder(_multiReelEngine.ReelEngines.First(), _soundModel, BuildType.Enqueue)
                .AddReelStopSound()
                .AddReelStopAction(
                    (rb, reelIndex) =>
                    {
                        // The reel's symbols come from the provider's current response, read when
                        // this callback runs.
                        rb.AddReelStop(_responseProvider.Current.ViewReels[reelIndex])
                            .AddDelay(_gameConfig.FreeSpinConfig.SpinStopDelay)
                            .AddDelay(_landingAnimators.Sum(l => l.GetDelayForReel(0, reelIndex)));
                    }, BuildType.PlayNow)
                .AddWaitSlotStop()
                .Build();
        }
    }
}
