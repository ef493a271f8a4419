/*
 * Animates a single winning line while playing a sound for exactly that span. The sound starts,
 * the inherited line animation runs, and then the same sound node is stopped.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot280.Animations.Actions
{
    internal class Slot280SingleLineSoundBlinkAction : SingleLineBlinkAction
    {
        private readonly SoundPlayerNode _sound;

        public Slot280SingleLineSoundBlinkAction(IReelEngine engine, IEnumerable<Line> winLines,
            AnimationLinesDataItem animationData, SoundPlayerNode sound, ILineModel lineModel = null,
            IReelsLinesObject lineRenderer = null, ISpinConfig config = null, string animation = null,
            string singleAnimName = null)
            : base(engine, winLines, lineModel, lineRenderer, config, animation, animationData, singleAnimName)
        {
            _sound = sound;
        }

        protected override AbstractIntervalAction Build()
        {
            // The steps run in sequence, so StopSoundAction waits until CreateLineAnimation
            // finishes. The sound's length is therefore tied to the line animation's length, not
            // to the clip.
            return new SequenceInterval(
                new PlaySoundAction(_sound),
                CreateLineAnimation(),
                new StopSoundAction(_sound)
            );
        }
    }
}
