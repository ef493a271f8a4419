/*
 * A scatter line action that changes only how its coloring lines are chosen; every constructor
 * argument goes straight to ScatterLineAction, and whatever the base does with those coloring
 * lines stays as it is.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Actions.NoWinLines.Actions
{
    /// <summary>The scatter win of a slot that draws no win lines: its icons framed instead (as the other no-win-lines actions).</summary>
    public class ScatterNoWinLineAction : ScatterLineAction
    {
        public ScatterNoWinLineAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel,
            IReelsLinesObject lineRenderer, ISpinConfig config, string animation, SoundPlayerNode winLinesSound, SoundPlayerNode spinSound,
            IEnumerable<int> scatterIcons)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winLinesSound, spinSound, scatterIcons)
        {
        }

        /// <summary>
        /// Hands the choice of coloring lines to NoWinLinesUtils, fed with the win lines, the view
        /// reels, the engine and the line model that the base holds.
        /// </summary>
        protected override IEnumerable<ColoringLine> GetColoringLines()
        {
            return NoWinLinesUtils.GetColoringLines(WinLines, ViewReels, Engine, LineModel);
        }
    }
}
