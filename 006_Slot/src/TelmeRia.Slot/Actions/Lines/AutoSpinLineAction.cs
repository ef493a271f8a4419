/*
 * Shows an auto spin's wins and lets the spins carry on. Null view reels are passed down, so icons
 * are read from where the reels stopped, and the animation is fixed to "repeated". When it runs,
 * it plays the win sound, blinks all win lines together with every win icon animated, then stops
 * the sound.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;

namespace TelmeRia.Slot.Actions.Lines
{
    /// <summary>The win lines of an auto spin: every line at once, with the win sound, and the spins go on.</summary>
    public class AutoSpinLineAction : BaseLineAction
    {
        protected readonly SoundPlayerNode WinSound;

        public AutoSpinLineAction(IReelEngine engine, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer,
            ISpinConfig config, SoundPlayerNode winSound)
            : base(engine, null, winLines, lineModel, lineRenderer, config, "repeated")
        {
            WinSound = winSound;
        }

        protected override AbstractIntervalAction Build()
        {
            // WinLines is never null here, because the base class turns a null list into an empty
            // array.
            if (WinLines.Length == 0)
            {
                return new EmptyIntervalAction(0);
            }

            // With no argument the blink uses the config's BlinkIterations, or 1 when there is no
            // config.
            return new SequenceInterval(
                ActionPlans.Sounds.Play(WinSound),
                AllLineBlinkAction(),
                ActionPlans.Sounds.Stop(WinSound));
        }
    }
}
