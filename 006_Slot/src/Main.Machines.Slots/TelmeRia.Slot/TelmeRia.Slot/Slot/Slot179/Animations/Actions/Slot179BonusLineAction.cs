/*
 * Bonus win animation for Slot179 that highlights only the bonus-icon positions on the winning
 * lines, not whole lines, and blinks the lines through the Slot179 all-lines blink.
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
    internal class Slot179BonusLineAction : BonusLineAction
    {
        public Slot179BonusLineAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines,
            ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation,
            SoundPlayerNode winSound, List<int> bonusIcons)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winSound, bonusIcons)
        {
        }

        protected override AnimationLinesDataItem CreateAnimationItem()
        {
            var animationLine = new AnimationLinesDataItem();
            // Distinct stops a position that is crossed by several win lines from being added
            // twice.
            var distinct = WinLines.SelectMany(p => p.IconsIndexes).Distinct();

            foreach (var iconIndex in distinct)
            {
                var iconIndexes = GetIconInfo(iconIndex);
                // The filter tests the drawable shown at the position. For example, with
                // _bonusIcons [9] only positions showing icon 9 are kept, and if none show it the
                // batch stays empty.
                if (_bonusIcons.Contains(iconIndexes.DrawableIndex))
                {
                    animationLine.IconsBatch.Add(iconIndexes);
                }
            }

            return animationLine;
        }

        protected override AbstractIntervalAction AllLinesBlinkAction()
            => new Slot179AllLinesBlinkAction(Engine, GetColoringLines(), LineRenderer, Config);
    }
}
