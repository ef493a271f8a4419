/*
 * Starts a spin without anticipation effects: Build returns a sequence that clears the drawn
 * paylines, starts the given sound looping, and then spins the reels with the given spin config.
 */
using Monosyne.Scene.V3;
using Monosyne.Actions.Interval;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Actions;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Spin;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Sounds;

namespace TelmeRia.Slot.Slot.Slot129.NonAnticipator
{
    class NonAnticipatorStartSpinAction : BaseAction
    {
        protected readonly Core.ReelEngine _engine;
        protected readonly IReelsLinesObject _lineRenderer;
        protected readonly SoundPlayerNode _sound;
        protected readonly ISpinConfig _spinConfig;

        public NonAnticipatorStartSpinAction(Core.ReelEngine engine, IReelsLinesObject lineRenderer, SoundPlayerNode sound, ISpinConfig spinConfig)
        {
            _engine = engine;
            _lineRenderer = lineRenderer;
            _sound = sound;
            _spinConfig = spinConfig;
        }

        /// <summary>
        /// The lines are cleared first, so none stay drawn while the reels spin. The looping sound
        /// keeps playing until the stop action fades out its sound model's start spin sound.
        /// </summary>
        protected override AbstractIntervalAction Build()
        {
            return new SequenceInterval(new ClearLinesAction(_lineRenderer),
                                        new PlaySoundLoopedAction(_sound),
                                        new SpinAction(_engine, _spinConfig));
        }
    }
}
