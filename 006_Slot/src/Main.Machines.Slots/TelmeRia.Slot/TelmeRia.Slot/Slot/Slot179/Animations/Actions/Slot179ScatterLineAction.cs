/*
 * Scatter win animation for Slot179 that keeps the base scatter behaviour and replaces only the
 * all-lines blink with the Slot179 version.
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
    internal class Slot179ScatterLineAction : ScatterLineAction
    {
        public Slot179ScatterLineAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines,
            ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation,
            SoundPlayerNode winLinesSound, SoundPlayerNode spinSound, IEnumerable<int> scatterIcons) : base(engine,
            viewReels,
            winLines, lineModel, lineRenderer, config, animation, winLinesSound, spinSound, scatterIcons)
        {
        }

        /// <summary>
        /// Built from this action's GetColoringLines(), so every line blinks once with
        /// Slot179LineBlinkAction over Config.BlinkDuration.
        /// </summary>
        protected override AbstractIntervalAction AllLinesBlinkAction()
            => new Slot179AllLinesBlinkAction(Engine, GetColoringLines(), LineRenderer, Config);
    }
}
