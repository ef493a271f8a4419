/*
 * Starts a regular spin on the first reel engine only, using its first lines render object and the
 * shared RegularSpinConfig. It clears lines, plays the slot start sound, then starts every reel in
 * series. Each reel accelerates to the configured speed and waits until accelerated before the
 * next one starts.
 */
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot367.ActionProviders
{
    public class Slot367StartRegularSpinActionProvider : ISlotActionProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;

        private readonly IMultiEngineReelsLinesObject _linesObject;

        public Slot367StartRegularSpinActionProvider(
            IMultiReelEngine multiReelEngine,
            IGameConfig gameConfig,
            IReelSoundModel soundModel,
            IMultiEngineReelsLinesObject linesObject)
        {
            _multiReelEngine = multiReelEngine;
            _gameConfig = gameConfig;
            _soundModel = soundModel;
            _linesObject = linesObject;
        }

        public AbstractIntervalAction GetAction()
        {
            // Engine 0 is hard-wired, so other engines in the multi-engine setup are not started
            // by this action.
            return new SlotStartActionBuilder(
                _multiReelEngine.ReelEngines[0],
                _soundModel,
                _linesObject.MultiLinesRenderObjects[0],
                _gameConfig.RegularSpinConfig)
                .AddClearLines()
                .AddSlotStartSound()
                .AddReelsStart(
                    (b, i) => b.AddStartSpin(_gameConfig.RegularSpinConfig.AccelerationDuration,
                            _gameConfig.RegularSpinConfig.SpinSpeed,
                            1)
                        .AddWaitReelAccelerated(),
                    BuildType.Series)
                .Build();
        }
    }
}
