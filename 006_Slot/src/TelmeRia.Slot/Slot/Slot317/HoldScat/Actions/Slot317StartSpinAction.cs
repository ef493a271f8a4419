/*
 * Starts a spin in three steps. It clears the drawn win lines, starts the looped spin sound, and
 * then starts the reels. The reel step hands the hold-scatter controller on to Slot317SpinAction,
 * so reels held by the feature stay still.
 */
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot317.HoldScat.Actions
{
    internal class Slot317StartSpinAction : BaseAction
    {
        private readonly ReelEngine _engine;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly SoundPlayerNode _sound;
        private readonly ISpinConfig _spinConfig;
        private readonly Slot317HoldScatFeatureController _holdScatFeatureController;


        public Slot317StartSpinAction(ReelEngine engine, IReelsLinesObject lineRenderer,
            SoundPlayerNode sound,
            ISpinConfig spinConfig,
            Slot317HoldScatFeatureController holdScatFeatureController)
        {
            _engine = engine;
            _lineRenderer = lineRenderer;
            _sound = sound;
            _spinConfig = spinConfig;
            _holdScatFeatureController = holdScatFeatureController;
        }

        protected override AbstractIntervalAction Build()
        {
            // SequenceInterval runs the steps in order, so the lines are gone and the sound is
            // playing before any reel starts moving.
            return new SequenceInterval(
                new ClearLinesAction(_lineRenderer),
                new PlaySoundLoopedAction(_sound),
                new Slot317SpinAction(_engine, _spinConfig, _holdScatFeatureController)
            );
        }
    }
}
