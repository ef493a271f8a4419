/*
 * Scatter no-win-line action that keeps all Slot367 scatter behavior and forwards every
 * constructor argument unchanged, including the scatter icon ids. It overrides only one thing: it
 * returns an empty list of coloring lines, so no lines are colored.
 */
namespace TelmeRia.Slot.Slot.Slot377.Animations;

using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using Slot367.Animations;

class Slot377ScatterNoWinLineAction : Slot367ScatterNoWinLineAction
{
    public Slot377ScatterNoWinLineAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation, SoundPlayerNode winLinesSound, SoundPlayerNode spinSound, IEnumerable<int> scatterIcons) : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winLinesSound, spinSound, scatterIcons)
    {
    }

    protected override IEnumerable<ColoringLine> GetColoringLines() => new List<ColoringLine>();
}
