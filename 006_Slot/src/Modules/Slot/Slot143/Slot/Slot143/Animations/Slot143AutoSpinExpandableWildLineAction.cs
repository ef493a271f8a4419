/*
 * Builds the all-lines blink for auto spins on one reel engine by routing the base blink through
 * the expandable-wild operations. All other line behaviour is inherited unchanged.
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
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot143.Animations
{
    internal class Slot143AutoSpinExpandableWildLineAction :
        AutoSpinExpandableWildLineAction
    {
        public Slot143AutoSpinExpandableWildLineAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines,
            ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, List<int> wildIcons, SoundPlayerNode winSound,
            IWildEnumerator wildEnumerator, IReelAnimationActivator wildActivator, IExpandableWildOperations wildOperations) : base(engine,
            viewReels, winLines, lineModel, lineRenderer, config, wildIcons, winSound, wildEnumerator, wildActivator, wildOperations)
        {
        }

        /// <summary>
        /// The base blink fades only when no reel holds an expanded wild (WildReels.Count == 0).
        /// That action is passed into WildOperations.AllLinesBlinkAction together with the wild
        /// state. Only Item2, the combined action, is returned; Item1 of the tuple is discarded.
        /// </summary>
        protected override AbstractIntervalAction AllLineBlinkAction(bool fade)
        {
            return WildOperations.AllLinesBlinkAction(base.AllLineBlinkAction(WildReels.Count == 0), ReelActivatorParameters, ViewReels,
                WinLines, WildIcons, WildEnumerator, WildActivator, WildReels, ReelCount).Item2;
        }
    }
}
