/*
 * Scatter win-line action for Slot278 that changes only how the highlighted icons are gathered.
 * CreateAnimationItem asks the base class for the scatter line, sized by the engine's reel count,
 * and adds the icon info for each of that line's icon indexes. All constructor arguments pass
 * straight to ScatterLineAction.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Lines;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot278.Animations
{
    internal class Slot278ScatterLineAction : ScatterLineAction
    {
        public Slot278ScatterLineAction(
            IReelEngine engine,
            List<List<int>> viewReels,
            IEnumerable<Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            SoundPlayerNode winLinesSound,
            SoundPlayerNode spinSound,
            IEnumerable<int> scatterIcons) 
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winLinesSound, spinSound, scatterIcons)
        {
        }

        /// <summary>
        /// An empty item with no icons is returned when there is no scatter line or the line has no
        /// icon indexes, so nothing is highlighted and no exception is raised.
        /// </summary>
        protected override AnimationLinesDataItem CreateAnimationItem()
        {
            var result = new AnimationLinesDataItem();

            // Size of the reelStrips that will be used
            var reelStripSize = Engine.ReelConfig.ReelCount;

            var line = GetScatterLine(reelStripSize);

            if (line?.IconsIndexes == null)
            {
                return result;
            }

            // Icons are batched in the line's own index order, one GetIconInfo call per index.
            foreach (var icon in line.IconsIndexes)
            {
                result.IconsBatch.Add(GetIconInfo(icon));
            }

            return result;
        }
    }
}
