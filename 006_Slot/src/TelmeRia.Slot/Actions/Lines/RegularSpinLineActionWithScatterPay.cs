using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Actions.Lines
{
    /// <summary>
    /// The win lines of a regular spin of a slot whose scatters pay in the regular game: the scatter pay (the win line
    /// with LineIndex 0, its scatter icons framed) is shown with the pay lines, in the all-lines blink and on its own
    /// with its sound, like any other line.
    /// </summary>
    public class RegularSpinLineActionWithScatterPay : RegularSpinLineAction
    {
        public RegularSpinLineActionWithScatterPay(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines,
            ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation, List<int> wildIndexes,
            List<int> bonusIndexes, List<int> scatterIndexes, SoundPlayerNode sound)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIndexes, bonusIndexes, scatterIndexes, sound)
        {
        }
    }
}
