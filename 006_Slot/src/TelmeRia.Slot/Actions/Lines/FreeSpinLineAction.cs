/*
 * Shows a free spin's wins and lets the spins carry on. Icons come from where the reels stopped,
 * since the view reels are null, and the animation is "repeated". With no win lines the result is
 * an empty zero-length action. Otherwise the win sound plays, then the lines from GetColoringLines
 * blink together with every win icon animated, then the sound stops.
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
    /// <summary>The win lines of a free spin: every line at once, with the win sound, and the spins go on.</summary>
    public class FreeSpinLineAction : BaseLineAction
    {
        protected readonly SoundPlayerNode WinSound;

        public FreeSpinLineAction(IReelEngine engine, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer,
            ISpinConfig config, SoundPlayerNode winSound)
            : base(engine, null, winLines, lineModel, lineRenderer, config, "repeated")
        {
            WinSound = winSound;
        }

        protected override AbstractIntervalAction Build()
        {
            if (WinLines.Length == 0)
            {
                return new EmptyIntervalAction(0);
            }

            return new SequenceInterval(
                ActionPlans.Sounds.Play(WinSound),
                AllLineBlinkAction(GetColoringLines()),
                ActionPlans.Sounds.Stop(WinSound));
        }

        /// <summary>
        /// The lines arrive as an argument, so a subclass can change what is drawn while keeping
        /// the blink and the icon animations.
        /// </summary>
        protected virtual AbstractIntervalAction AllLineBlinkAction(IEnumerable<ColoringLine> lines)
        {
            // BlinkIterations falls back to 1 without a config.
            return BlinkAllLines(lines, BlinkIterations);
        }
    }
}
