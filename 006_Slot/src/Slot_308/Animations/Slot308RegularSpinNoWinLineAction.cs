/*
 * Builds the no-win line animation for a regular spin. Each icon on a line is resolved to its
 * reel, row and icon id, and every icon is added to the animation batch with its flag set. The
 * all-lines blink is replaced by an action that takes no time, so no blinking plays.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot308.Animations
{
    internal class Slot308RegularSpinNoWinLineAction : RegularSpinNoWinLineAction
    {
        public Slot308RegularSpinNoWinLineAction(
            IReelEngine engine,
            List<List<int>> viewReels,
            IEnumerable<Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            List<int> wildIndexes,
            List<int> bonusIndexes,
            List<int> scatterIndexes,
            SoundPlayerNode sound,
            IList<int> excludeIndexes = null)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIndexes, bonusIndexes,
                scatterIndexes, sound, excludeIndexes)
        {
        }

        /// <summary>
        /// The wild icon index is ignored, and every icon on the line is flagged true, whatever its
        /// type.
        /// </summary>
        protected override AnimationLinesDataItem CreateAnimationItem(Line line, int wildIconIndex = -1)
        {
            AnimationLinesDataItem item = new AnimationLinesDataItem();

            // The icon lookup is rebuilt on every call, and every index on the line must be a key
            // in it, or the indexer throws.
            Dictionary<int, IconInfo> iconsInfo = CreateIconInfo(WinLines, ViewReels);
            foreach (int iconIindex in line.IconsIndexes)
            {
                item.IconsBatch.Add(new IconIndex(iconsInfo[iconIindex].ReelId, iconsInfo[iconIindex].RowId, iconsInfo[iconIindex].IconId, true));
            }

            return item;
        }

        /// <summary>
        /// A zero-length empty action takes the place of the blink, so the action sequence goes on
        /// at once.
        /// </summary>
        protected override AbstractIntervalAction AllLineBlinkAction(bool isRepeating = true)
        {
            return new EmptyIntervalAction(0f);
        }
    }
}
