/*
 * Replaces the base all-lines blink with one built from Slot137LineBlinkAction. The constructor
 * passes everything to the base class, and the override supplies each line's blink, timed by the
 * config's BlinkDuration with a final argument of 1.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot137.Animations.Actions
{
    internal class Slot137AllLinesBlinkAction : AllLinesBlinkAction
    {
        public Slot137AllLinesBlinkAction(
            IReelEngine engine,
            IEnumerable<ColoringLine> lines,
            IReelsLinesObject lineRenderer,
            ISpinConfig config
        ) : base(engine, lines, lineRenderer, config)
        {
        }

        protected override AbstractIntervalAction CreateLineBlinkAction()
        {
            return new Slot137LineBlinkAction(LineRenderer, Config.BlinkDuration, 1);
        }
    }
}
