/*
 * Scatter no-win line action that keeps the base behaviour except for the all-lines blink, which
 * uses Slot137AllLinesBlinkAction over GetColoringLines() with the engine, line renderer and
 * config.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Slot.Slot.Slot137.Animations.Actions;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot155.Animations.Actions
{
    internal class Slot155ScatterLineAction : ScatterNoWinLineAction
    {
        public Slot155ScatterLineAction(ReelEngine engine,
                                  List<List<int>> viewReels,
                                  IEnumerable<Line> winLines,
                                  ILineModel lineModel,
                                  IReelsLinesObject lineRenderer,
                                  ISpinConfig config,
                                  string animation,
                                  SoundPlayerNode winLinesSound,
                                  SoundPlayerNode spinSound,
                                  IEnumerable<int> scatterIcons)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winLinesSound,spinSound, scatterIcons)
        {
        }

        protected override Monosyne.Actions.Interval.AbstractIntervalAction AllLinesBlinkAction() =>
            new Slot137AllLinesBlinkAction(Engine, GetColoringLines(), LineRenderer, Config);
    }
}
