/*
 * Scatter line action whose animation data covers only the win lines that contain icon id 2
 * (WildIconId). Every position on such a line gets a yellow line segment and an icon entry.
 */
using Monosyne;
using Monosyne.Actions.Interval;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using System.Linq;


namespace TelmeRia.Slot.Slot.Slot275.FreeSpins
{
    internal class Slot275ScatterLineAction : ScatterLineAction
    {
        protected const int WildIconId = 2;
        public Slot275ScatterLineAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines,
            ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config,
            string animation, SoundPlayerNode winLinesSound, SoundPlayerNode spinSound, IEnumerable<int> scatterIcons)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winLinesSound, spinSound, scatterIcons)
        {
        }

        /// <summary>
        /// Replaces the base selection of lines. Returns an empty item when no win line holds the
        /// id.
        /// </summary>
        protected override AnimationLinesDataItem CreateAnimationItem()
        {
            var animationItem = new AnimationLinesDataItem();
            // A line qualifies if any of its positions maps, through ViewReels.GetIndex, to a
            // DrawableIndex equal to WildIconId.
            var list = WinLines.Where(p => p.IconsIndexes.Any(x => ViewReels.GetIndex(x).DrawableIndex == WildIconId)).ToList();
            if(list.IsNullOrEmpty())
                return animationItem;

            foreach (var line in list)
            {
                foreach(var x in line.IconsIndexes)
                {
                    // Lines and icons are added in step, one of each per position. A five-position
                    // line adds five of each, and a position shared by two qualifying lines is
                    // added twice.
                    animationItem.LinesBatch.Add(new ColoringLine(Color.Yellow, LineModel.GetSymbolBoundLine(x).Line));
                    animationItem.IconsBatch.Add(GetIconInfo(x));
                }
            }

            return animationItem;
        }
    }
}
