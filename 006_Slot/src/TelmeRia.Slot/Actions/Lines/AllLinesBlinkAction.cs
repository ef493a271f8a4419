/*
 * Draws a set of lines and blinks them together, then clears them. Build repeats drawing and one
 * blink per iteration, taking the count from the config. It then ends with a clear of the
 * renderer.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions.Lines
{
    /// <summary>
    /// All these lines drawn and blinking together, BlinkIterations times (each time drawn again and blinked once by
    /// CreateLineBlinkAction, which a slot may replace with its own blink).
    /// </summary>
    public class AllLinesBlinkAction : BaseAction
    {
        protected readonly IReelEngine Engine;
        protected readonly List<ColoringLine> Lines;
        protected readonly IReelsLinesObject LineRenderer;
        protected readonly ISpinConfig Config;

        public AllLinesBlinkAction(IReelEngine engine, IEnumerable<ColoringLine> lines, IReelsLinesObject lineRenderer, ISpinConfig config)
        {
            Engine = engine;
            // Copied once, so later changes to the passed sequence are not seen; null gives no
            // lines.
            Lines = lines?.ToList() ?? new List<ColoringLine>();
            LineRenderer = lineRenderer;
            Config = config;
        }

        protected override AbstractIntervalAction Build()
        {
            var actions = new List<AbstractIntervalAction>();
            // A null config or a count of zero or less still gives one iteration. With 3, the
            // sequence is draw, blink three times over, then a single clear: 7 actions.
            var iterations = Config != null && Config.BlinkIterations > 0 ? Config.BlinkIterations : 1;
            for (var i = 0; i < iterations; i++)
            {
                // The lines are drawn again before each blink.
                actions.Add(ActionPlans.Line.AddLinesToDraw(LineRenderer, Lines));
                actions.Add(CreateLineBlinkAction());
            }
            actions.Add(ActionPlans.Line.ClearLines(LineRenderer));
            return new SequenceInterval(actions);
        }

        /// <summary>One blink of the drawn lines.</summary>
        protected virtual AbstractIntervalAction CreateLineBlinkAction()
        {
            // A null config gives a zero blink duration.
            return new LineBlinkAction(LineRenderer, Config?.BlinkDuration ?? 0, 1);
        }
    }
}
