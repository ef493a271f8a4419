/*
 * Builds the spin-start action for the reel engine at index 4. It uses that engine's lines render
 * object and regular spin config. The chain clears lines, then adds a start spin to each reel with
 * the config's acceleration duration and spin speed and waits until the reel has accelerated. Both
 * the whole builder and the per-reel starts use BuildType.Series.
 */
using TelmeRia.Slot.Actions;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot320.Configs;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot320.StickyFeature
{
    public class Slot320BonusReelStartActionProvider : ISlotActionProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineReelsLinesObject _linesObject;

        public Slot320BonusReelStartActionProvider(
            IMultiReelEngine multiReelEngine,
            IMultiGameConfig gameConfig,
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
            // Index 4 is used in three places: the reel engine, the lines render object and the
            // game config. All three collections must have at least five entries, or indexing
            // throws when GetAction is called.
            return new SlotStartActionBuilder(_multiReelEngine.ReelEngines[4],
                    _soundModel,
                    _linesObject.MultiLinesRenderObjects[4],
                    _gameConfig.GameConfigs[4].RegularSpinConfig,
                    BuildType.Series)
                .AddClearLines()
                .AddReelsStart((b, i) =>
                {
                    // The reel index i is not used, so every reel gets the same acceleration
                    // duration and spin speed. Both values are read from the config each time the
                    // callback runs.
                    b.AddStartSpin(_gameConfig.GameConfigs[4].RegularSpinConfig.AccelerationDuration,
                        _gameConfig.GameConfigs[4].RegularSpinConfig.SpinSpeed)
                        .AddWaitReelAccelerated();
                }, BuildType.Series).Build();
        }
    }
}
