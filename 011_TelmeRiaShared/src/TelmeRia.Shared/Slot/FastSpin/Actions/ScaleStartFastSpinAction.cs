/*
 * Runs three steps in a fixed order for a spin whose wins scale. It stops any anticipation
 * animation, starts the looped spin sound, and then runs FastSpinAction. Only then does it wait
 * for the reels to accelerate. The time scale comes from the shared fast spin data provider.
 */
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Actions.Anticipators;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.FastSpin.Actions
{
    /// <summary>
    /// The start of a fast spin in a slot whose wins scale: stops the anticipation, plays the start sound and
    /// starts the reels fast.
    /// </summary>
    public class ScaleStartFastSpinAction : BaseAction
    {
        private readonly FastSpinDataProvider _fastSpinDataProvider;
        private readonly IReelEngine _engine;
        private readonly IReelAnimationActivator _anticipatorActivator;
        private readonly IAnticipationConfig _config;
        private readonly SoundPlayerNode _sound;
        private readonly ISpinConfig _spinConfig;

        public ScaleStartFastSpinAction(FastSpinDataProvider fastSpinDataProvider, IReelEngine engine,
            IReelAnimationActivator anticipatorActivator, IAnticipationConfig config, SoundPlayerNode sound,
            ISpinConfig spinConfig)
        {
            _fastSpinDataProvider = fastSpinDataProvider;
            _engine = engine;
            _anticipatorActivator = anticipatorActivator;
            _config = config;
            _sound = sound;
            _spinConfig = spinConfig;
        }

        protected override AbstractIntervalAction Build()
        {
            // Anticipation is stopped before the reels restart. TimeScale is read when Build runs,
            // not when this action is constructed.
            return new SequenceInterval(
                new StopAnticipationAction(_engine, _anticipatorActivator, _config),
                new PlaySoundLoopedAction(_sound),
                new FastSpinAction(_engine, _spinConfig, _fastSpinDataProvider.TimeScale));
        }
    }
}
