/*
 * Builds the action that starts the reels for whichever engine is active. GetAction asks the
 * multi-reel engine for its active index and wraps the per-engine action for that index in a
 * SeriesAction. ConfigureStartSpin sets the spin-up timing: the acceleration duration from the
 * game config and a fixed speed.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot376.ActionProviders
{
    public partial class Slot376RegularSlotStartActionProvider : ISlotActionProvider
    {
        /// <summary>
        /// Constant speed handed to AddStartSpin, so every engine index starts at the same speed.
        /// </summary>
        private const int SpinSpeed = 1250;

        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineReelsLinesObject _linesObject;
        private readonly ICondition _isBaseGameCondition;

        public Slot376RegularSlotStartActionProvider(IMultiReelEngine multiReelEngine,
            IReelSoundModel soundModel, IMultiEngineReelsLinesObject linesObject,
            IMultiGameConfig gameConfig,
            IConditionProvider conditionProvider)
        {
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _linesObject = linesObject;
            _gameConfig = gameConfig;
            // Resolved once at construction under the key "SlotInBaseGame" and kept, so the
            // provider is not queried again per spin.
            _isBaseGameCondition = conditionProvider.GetCondition<ICondition>("SlotInBaseGame");
        }

        public AbstractIntervalAction GetAction()
        {
            var activeIndex = _multiReelEngine.GetActiveEngineIndex();
            return new SeriesAction(
                GetSingleEngineAction(activeIndex));
        }
        

        private void ConfigureStartSpin(SingleReelStartActionBuilder b, int index)
        {
            // The acceleration always comes from GameConfigs[0], whatever the index argument, so
            // all engines share the first config's acceleration duration.
            b.AddStartSpin(_gameConfig.GameConfigs[0].RegularSpinConfig.AccelerationDuration, SpinSpeed, 1);
        }
    }
}
