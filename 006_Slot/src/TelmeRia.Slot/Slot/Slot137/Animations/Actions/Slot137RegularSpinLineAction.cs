/*
 * Adjusts the regular spin line animation for game 137. Each win line's animation item holds icon
 * info for every icon of that line, the all-lines blink uses the game's own action, and the whole
 * animation is replaced by an empty action when every win line has index 0.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot137.Animations.Actions
{
    internal class Slot137RegularSpinLineAction : RegularSpinLineAction
    {
        public Slot137RegularSpinLineAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines,
            ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config,
            string animation, List<int> wildIndexes, List<int> bonusIndexes,
            List<int> scatterIndexes, SoundPlayerNode sound)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIndexes, bonusIndexes,
                scatterIndexes, sound)
        {
        }

        protected override AnimationLinesDataItem CreateAnimationItem(Line winLine, int wildIconIndex = -1)
        {
            var item = new AnimationLinesDataItem();
            // The wildIconIndex argument is not read; each icon index of the line is added in its
            // listed order.
            foreach (var index in winLine.IconsIndexes)
            {
                item.IconsBatch.Add(GetIconInfo(index));
            }

            return item;
        }

        protected override AbstractIntervalAction AllLineBlinkAction(bool isRepeating = true)
        {
            // The isRepeating flag is not forwarded; the same game-specific blink is built either
            // way.
            return new Slot137AllLinesBlinkAction(Engine, GetColoringLines(), LineRenderer, Config);
        }

        protected override AbstractIntervalAction Build()
        {
            // All is true for an empty sequence, so having no win lines also produces the empty
            // action.
            if (WinLines.All(x => x.LineIndex == 0))
            {
                // A zero-length action, so no line animation is shown.
                return new EmptyIntervalAction(0);
            }

            return base.Build();
        }
    }
}
