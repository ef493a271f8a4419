/*
 * Free-spin win-line animation for Slot179 that differs from the base only in how the all-lines
 * blink is built.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot179.Animations.Actions
{
    internal class Slot179FreeSpinLineAction : FreeSpinLineAction
    {
        public Slot179FreeSpinLineAction(IReelEngine engine, IEnumerable<Line> winLines, ILineModel lineModel,
            IReelsLinesObject lineRenderer, ISpinConfig config, SoundPlayerNode winSound) : base(engine, winLines,
            lineModel,
            lineRenderer, config, winSound)
        {
        }

        /// <summary>
        /// Builds the blink from this action's GetColoringLines() with the Slot179 blink, so each
        /// line fades in and out once over Config.BlinkDuration.
        /// </summary>
        protected override AbstractIntervalAction AllLineBlinkAction(IEnumerable<ColoringLine> lines)
            => new Slot179AllLinesBlinkAction(Engine, GetColoringLines(), LineRenderer, Config);
    }
}
