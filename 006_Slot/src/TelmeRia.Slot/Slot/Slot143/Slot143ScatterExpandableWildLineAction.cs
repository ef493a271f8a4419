/*
 * Adds no behaviour: the scatter line animation with expandable wilds is passed every argument
 * unchanged by its constructor.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Icons;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.ExpandableWilds;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot143
{
    /// <summary>The scatter line animation of slot 143, with its expandable wilds.</summary>
    internal class Slot143ScatterExpandableWildLineAction : ScatterExpandableWildLineAction
    {
        /// <summary>
        /// The arguments keep the base class's order. The engine, view reels, win lines, line model
        /// and renderer describe what to animate. The scatter and wild ids, the wild enumerator,
        /// the activator and the operations drive the wild expansion.
        /// </summary>
        public Slot143ScatterExpandableWildLineAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines,
            ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation,
            SoundPlayerNode winLinesSound, SoundPlayerNode spinSound, IEnumerable<int> scatterIcons, List<int> wildIcons,
            IWildEnumerator wildEnumerator, IReelAnimationActivator wildActivator, IExpandableWildOperations wildOperations)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winLinesSound, spinSound,
                scatterIcons, wildIcons, wildEnumerator, wildActivator, wildOperations)
        {
        }
    }
}
