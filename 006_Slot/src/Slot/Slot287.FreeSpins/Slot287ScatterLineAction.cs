using System.Collections.Generic;
using Monosyne;
using Monosyne.Scene.V3;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;

namespace TelmeRia.Slot.Slot.Slot287.FreeSpins
{
    /// <summary>
    /// The scatter win of Slot287 (and of the slots made from it): the spin sound stops, the pay lines show with the
    /// win sound, then the scatter icons named by the slot params are framed and play their animation.
    /// </summary>
    internal class Slot287ScatterLineAction : ScatterLineAction
    {
        public Slot287ScatterLineAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines,
            ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation,
            SoundPlayerNode winLinesSound, SoundPlayerNode spinSound, IEnumerable<int> scatterIcons)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winLinesSound, spinSound, scatterIcons)
        {
        }
    }
}
