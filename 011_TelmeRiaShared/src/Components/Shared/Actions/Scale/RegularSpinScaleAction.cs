/*
 * Builds the base-game win presentation for a spin, leaving out lines made only of bonus or
 * scatter icons. A first pass plays the win sound around an all-lines blink, then blinks each
 * remaining line with its own icon sound. A repeating pass follows with the same all-lines blink
 * and each line blinked without sound. Both passes are skippable series. Line icons are mapped
 * from flat indexes to reel and row through the view reels.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Actions;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Actions.Scale
{
    internal class RegularSpinScaleAction : BaseAnimWinScaleAction
    {
        /// <summary>
        /// Drawable indexes of bonus, wild and scatter icons: bonus and scatter decide which lines
        /// are left out, and wilds go to the per-line sound action so it prefers a non-wild icon's
        /// sound.
        /// </summary>
        protected readonly List<int> _bonusIndexes;
        protected readonly List<int> _wildIndexes;
        protected readonly List<int> _scatterIndexes;

        public RegularSpinScaleAction(IReelEngine engine, List<List<int>> viewReels, List<Line> winLines, ISpinConfig config,
            string animation, List<int> wildIndexes, List<int> bonusIndexes, List<int> scatterIndexes, SoundPlayerNode sound,
            AbstractNode objectToScale)
            : base(engine, winLines, viewReels, config, sound, animation, objectToScale)
        {
            _bonusIndexes = bonusIndexes;
            _wildIndexes = wildIndexes;
            _scatterIndexes = scatterIndexes;
        }

        protected override AbstractIntervalAction Build()
        {
            // Nothing is shown when there is no win, or when the only win line consists entirely
            // of bonus or scatter icons; with two or more lines, such lines are skipped in the
            // loop below instead.
            if (WinLines.Count == 0 || (WinLines.Count == 1 && IsBonusOrScatterWinLine(WinLines[0])))
            {
                return new EmptyIntervalAction();
            }

            // The same all-lines action instance is placed in both lists, so it runs once in the
            // first pass and again on every repeat.
            var allLinesAnimation = AllLineBlinkAction();

            var firstActions = new List<AbstractIntervalAction>
            {
                new PlaySoundAction(WinSound),
                allLinesAnimation,
                new StopSoundAction(WinSound),
            };

            var repeatableActions = new List<AbstractIntervalAction> { allLinesAnimation };

            // Each regular line adds a sounded entry to the first pass and a silent entry to the
            // repeats, keeping both lists in the same line order after the all-lines blink.
            var regularLinesAll = WinLines.Where(line => !IsBonusOrScatterWinLine(line));
            foreach (var line in regularLinesAll)
            {
                firstActions.Add(GetSingleLineWithSoundAction(line));
                repeatableActions.Add(GetSingleLineWithoutSoundAction(line));
            }

            return new SeriesAction(
                    new SkippableSeriesAction(firstActions),
                    new RepeatInterval(new SkippableSeriesAction(repeatableActions)));
        }

        /// <summary>
        /// Blinks every win line at once with the win sound, unlike the per-line steps.
        /// </summary>
        protected virtual AbstractIntervalAction AllLineBlinkAction(bool isRepeating = true)
        {
            return new AllScaleBlinkAction(Engine, WinLines, ViewReels, Config, WinSound, ObjectToScale);
        }

        protected virtual AbstractIntervalAction GetSingleLineWithoutSoundAction(Line line)
        {
            return new SingleScaleBlinkAction(Engine, WinLines, Config, Animation, CreateAnimationItem(line), ObjectToScale);
        }

        protected virtual AbstractIntervalAction GetSingleLineWithSoundAction(Line line)
        {
            return new SingleScaleSoundBlinkAction(Engine, WinLines, Config, Animation, CreateAnimationItem(line), _wildIndexes, ObjectToScale);
        }

        /// <summary>
        /// Each flat index becomes reel = index % reelCount and row = index / reelCount, then the
        /// drawable is read at that spot; e.g. with 5 reels, index 12 is reel 2, row 2. Every icon
        /// is flagged as animated.
        /// </summary>
        protected virtual AnimationScaleDataItem CreateAnimationItem(Line winLine, int wildIconIndex = -1)
        {
            var resultItem = new AnimationScaleDataItem();

            var reelCount = Engine.ReelConfig.ReelCount;

            foreach (var index in winLine.IconsIndexes)
            {
                var reel = index % reelCount;
                var lineIndex = index / reelCount;
                var drawableIndex = ViewReels[reel][lineIndex];
                resultItem.IconsBatch.Add(new IconIndex(reel, lineIndex, drawableIndex, true));
            }

            return resultItem;
        }

        /// <summary>
        /// True only when every icon on the line is a scatter or bonus; the first other icon
        /// returns false. A line with no icon indexes also returns true.
        /// </summary>
        protected virtual bool IsBonusOrScatterWinLine(Line line)
        {
            foreach (var index in line.IconsIndexes)
            {
                var icon = GetIconInfo(index);
                if (!_scatterIndexes.Contains(icon.DrawableIndex)
                    && !_bonusIndexes.Contains(icon.DrawableIndex))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
