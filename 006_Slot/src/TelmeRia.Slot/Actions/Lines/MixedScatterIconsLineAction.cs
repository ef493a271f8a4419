using System.Collections.Generic;
using Monosyne.Scene.V3;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;

namespace TelmeRia.Slot.Actions.Lines
{
    /// <summary>
    /// The scatter win of a machine whose scatter line mixes scatter icons of several kinds with other icons: the scatter
    /// line is the LineIndex 0 line that holds any of the given scatter icons (as ScatterLineAction finds it).
    /// </summary>
    internal class MixedScatterIconsLineAction : ScatterLineAction
    {
        public MixedScatterIconsLineAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines,
            ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation,
            SoundPlayerNode winLinesSound, SoundPlayerNode spinSound, IEnumerable<int> scatterIcons)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winLinesSound, spinSound, scatterIcons)
        {
        }
    }
}
