/*
 * Starts a reel spin as one sequence: clear the drawn win lines, stop the anticipation animation,
 * start the spin sound looping, then run the spin itself. Both constructors set the engine,
 * activator, configs and sound. Only the second also sets the line renderer; with the shorter one,
 * ClearLines receives null.
 */
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Anticipators;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Actions.Spin;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Actions.Lines
{
    public class StartSpinAction : BaseAction
    {
        protected readonly IReelEngine _engine;
        protected readonly IReelAnimationActivator _anticipatorActivator;
        protected readonly IAnticipationConfig _config;
        protected readonly SoundPlayerNode _sound;
        protected readonly ISpinConfig _spinConfig;
        /// <summary>
        /// Set only by the constructor that takes a line renderer.
        /// </summary>
        protected readonly IReelsLinesObject _lineRenderer;

        public StartSpinAction(IReelEngine engine, IReelAnimationActivator anticipatorActivator, IAnticipationConfig config,
            SoundPlayerNode sound, ISpinConfig spinConfig)
        {
            _engine = engine;
            _anticipatorActivator = anticipatorActivator;
            _config = config;
            _sound = sound;
            _spinConfig = spinConfig;
        }

        /// <summary>The same, and the win lines drawn over the reels are taken off as the reels start.</summary>
        public StartSpinAction(IReelEngine engine, IReelAnimationActivator animationActivator, IAnticipationConfig config,
            IReelsLinesObject lineRenderer, SoundPlayerNode spinSound, ISpinConfig spinConfig)
            : this(engine, animationActivator, config, spinSound, spinConfig)
        {
            _lineRenderer = lineRenderer;
        }

        protected override AbstractIntervalAction Build()
        {
            // Lines and anticipation are cleared before the looping sound and the spin start, so
            // leftovers from the previous result are gone when the reels move.
            return new SequenceInterval(
                   ActionPlans.Line.ClearLines(_lineRenderer),
                   new StopAnticipationAction(_engine, _anticipatorActivator, _config),
                   new PlaySoundLoopedAction(_sound),
                   new SpinAction(_engine, _spinConfig));
        }
    }
}
