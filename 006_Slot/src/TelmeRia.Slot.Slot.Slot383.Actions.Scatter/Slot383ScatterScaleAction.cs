/*
 * Scatter scale action that overrides only how the scatter line is found; every constructor
 * argument is passed unchanged to ScatterScaleAction.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Actions.Scale;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot383.Actions.Scatter
{
    internal class Slot383ScatterScaleAction : ScatterScaleAction
    {
        public Slot383ScatterScaleAction(
            IReelEngine engine,
            List<List<int>> viewReels,
            List<Line> winLines,
            ISpinConfig config,
            string animation,
            SoundPlayerNode winLinesSound,
            SoundPlayerNode spinSound,
            IEnumerable<int> scatterIcons,
            AbstractNode objectToScale)
            : base(
                engine, viewReels, winLines, config, animation, winLinesSound, spinSound, scatterIcons, objectToScale)
        {
        }

        /// <summary>
        /// Ignores reelCount and returns the first win line flagged IsScatter, or null when
        /// WinLines has none.
        /// </summary>
        protected override Line GetScatterLine(int reelCount)
        {
            return WinLines.FirstOrDefault(l => l.IsScatter);
        }
    }
}
