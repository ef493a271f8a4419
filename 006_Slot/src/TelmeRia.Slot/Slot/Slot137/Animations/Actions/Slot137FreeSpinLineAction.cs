/*
 * Uses the free-spin line animation for game 137, replacing only its all-lines blink with the
 * game's own blink action.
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

namespace TelmeRia.Slot.Slot.Slot137.Animations.Actions
{
    /// <summary>
    /// Анимация добавления линий в FreeSpin-е
    /// </summary>
    internal class Slot137FreeSpinLineAction : FreeSpinLineAction
    {
        public Slot137FreeSpinLineAction(IReelEngine engine, IEnumerable<Line> winLines, ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config, SoundPlayerNode winSound)
            : base(engine, winLines, lineModel, lineRenderer, config, winSound)
        {
        }

        protected override AbstractIntervalAction AllLineBlinkAction(IEnumerable<ColoringLine> lines)
        {
            // The lines argument is ignored; the blink reads its lines from GetColoringLines
            // instead.
            return new Slot137AllLinesBlinkAction(Engine, GetColoringLines(), LineRenderer, Config);
        }
    }
}
