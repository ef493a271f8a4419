/*
 * Starts a regular fast spin. It clears the drawn win lines, starts the looped spin sound, then
 * runs FastSpinAction with the time scale held by the fast spin data provider.
 */
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.FastSpin.Actions
{
    /// <summary>The start of a fast spin: clears the lines, plays the start sound and starts the reels fast.</summary>
    public class StartFastSpinAction : BaseAction
    {
        private readonly FastSpinDataProvider _fastSpinDataProvider;
        private readonly IReelEngine _engine;
        private readonly IReelsLinesObject _linesObject;
        private readonly SoundPlayerNode _sound;
        private readonly ISpinConfig _spinConfig;

        public StartFastSpinAction(FastSpinDataProvider fastSpinDataProvider, IReelEngine engine,
            IReelsLinesObject linesObject, SoundPlayerNode sound, ISpinConfig spinConfig)
        {
            _fastSpinDataProvider = fastSpinDataProvider;
            _engine = engine;
            _linesObject = linesObject;
            _sound = sound;
            _spinConfig = spinConfig;
        }

        protected override AbstractIntervalAction Build()
        {
            // Lines are cleared before the reels move. TimeScale is read when Build runs, so a
            // change to it made earlier still counts.
            return new SequenceInterval(
                new ClearLinesAction(_linesObject),
                new PlaySoundLoopedAction(_sound),
                new FastSpinAction(_engine, _spinConfig, _fastSpinDataProvider.TimeScale));
        }
    }
}
