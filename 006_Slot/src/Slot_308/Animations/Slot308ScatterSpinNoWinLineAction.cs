/*
 * Builds the scatter no-win animation. It fetches the scatter line for the current reel count and
 * adds each icon on that line to the animation batch. It also adds a single blink action across
 * all coloring lines.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot308.Animations
{
    internal class Slot308ScatterSpinNoWinLineAction : ScatterNoWinLineAction
    {
        public Slot308ScatterSpinNoWinLineAction(
            IReelEngine engine,
            List<List<int>> viewReels,
            IEnumerable<Line> winLines, ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            SoundPlayerNode winLinesSound,
            SoundPlayerNode spinSound,
            IEnumerable<int> scatterIcons) : base(engine, viewReels, winLines, lineModel, lineRenderer, config,
            animation,
            winLinesSound, spinSound, scatterIcons)
        {
        }

        protected override AnimationLinesDataItem CreateAnimationItem()
        {
            AnimationLinesDataItem item = new AnimationLinesDataItem();

            // The value passed to GetScatterLine is the reel count from the engine's reel config.
            int rowCount = Engine.ReelConfig.ReelCount;
            Line scatterLine = GetScatterLine(rowCount);
            
            // If there is no scatter line or it has no icon indexes, an empty item is returned, so
            // the animation holds no icons.
            if (scatterLine?.IconsIndexes == null) return item;

            foreach (int iconIndex in scatterLine.IconsIndexes)
            {
                item.IconsBatch.Add(GetIconInfo(iconIndex));
            }

            return item;
        }
        

        /// <summary>
        /// Exactly one blink action over the coloring lines is appended to the caller's list.
        /// </summary>
        protected override void AllLinesBlinkAnimation(List<AbstractIntervalAction> actions)
        {
            actions.Add(new AllLinesBlinkAction(Engine, GetColoringLines(), LineRenderer, Config));
        }
    }
}
