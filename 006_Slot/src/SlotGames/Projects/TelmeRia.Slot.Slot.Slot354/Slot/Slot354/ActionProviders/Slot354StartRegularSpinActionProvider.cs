/*
 * Builds the action that starts a regular spin on reel engine 0 only, using that engine's line
 * renderer and the regular spin config.
 */
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot354.Features.ScatterIdle;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot354.ActionProviders
{
    public class Slot354StartRegularSpinActionProvider : ISlotActionProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineReelsLinesObject _linesObject;
        private readonly Slot354ScatterIdleAnimController _scatterIdleAnim;

        public Slot354StartRegularSpinActionProvider(IMultiReelEngine multiReelEngine,
                IGameConfig gameConfig,
                IReelSoundModel soundModel,
                IMultiEngineReelsLinesObject linesObject,
                Slot354ScatterIdleAnimController scatterIdleAnim)
        {
            _multiReelEngine = multiReelEngine;
            _gameConfig = gameConfig;
            _soundModel = soundModel;
            _linesObject = linesObject;
            _scatterIdleAnim = scatterIdleAnim;
        }

        /// <summary>
        /// The SeriesAction stops all scatter idle animations before the start sequence runs. The
        /// sequence then clears lines and plays the start sound. Each reel starts with the regular
        /// config's acceleration duration and spin speed, then waits until it has accelerated.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            return new SeriesAction(_scatterIdleAnim.StopAll(),
                new SlotStartActionBuilder(_multiReelEngine.ReelEngines[0], _soundModel, _linesObject.MultiLinesRenderObjects[0], _gameConfig.RegularSpinConfig, BuildType.StartSpin)
                    .AddClearLines()
                    .AddSlotStartSound()
                    .AddReelsStart((b, i) =>
                    {
                        b.AddStartSpin(_gameConfig.RegularSpinConfig.AccelerationDuration, _gameConfig.RegularSpinConfig.SpinSpeed, 1)
                            .AddWaitReelAccelerated();
                    }, BuildType.StartSpin)
                    .Build());
        }
    }
}
