/*
 * Regular-spin win-line animation for Slot179. Each win line's batch holds all of that line's
 * positions, the all-lines blink uses the Slot179 blink, and the whole action is replaced by an
 * empty one when every win is on line index 0.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot179.Animations.Actions
{
    internal class Slot179RegularSpinLineAction : RegularSpinLineAction
    {
        public Slot179RegularSpinLineAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines,
            ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation,
            List<int> wildIndexes, List<int> bonusIndexes, List<int> scatterIndexes,
            SoundPlayerNode sound) : base(engine, viewReels, winLines,
            lineModel, lineRenderer, config, animation, wildIndexes, bonusIndexes, scatterIndexes, sound)
        {
        }

        protected override AnimationLinesDataItem CreateAnimationItem(Line winLine, int wildIconIndex = -1)
        {
            var animationLine = new AnimationLinesDataItem();
            // Every position on the line is added in line order, with no filtering by icon type.
            foreach (var iconIndex in winLine.IconsIndexes)
            {
                animationLine.IconsBatch.Add(GetIconInfo(iconIndex));
            }
            return animationLine;
        }

        protected override AbstractIntervalAction AllLineBlinkAction(bool isRepeating = true)
            => new Slot179AllLinesBlinkAction(Engine, GetColoringLines(), LineRenderer, Config);

        protected override AbstractIntervalAction Build()
        {
            // All() is also true for an empty WinLines, so a spin with no wins gets the empty
            // action too. Any win line with another index runs the full base build.
            if (WinLines.All(x => x.LineIndex == 0))
                return new EmptyIntervalAction();
            return base.Build();
        }
    }
}
