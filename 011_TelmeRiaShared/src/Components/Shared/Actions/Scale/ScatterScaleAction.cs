/*
 * Builds the scatter-win presentation on a scaled node. If no win line has a non-zero line index,
 * the spin sound is stopped first. The win sound then plays around an all-lines blink, followed by
 * a single blink with an icon sound on the scatter line's icons. The scatter line is the first win
 * line with line index 0 whose first icon shows one of the given scatter drawables.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Actions.Scale
{
    internal class ScatterScaleAction : BaseAnimWinScaleAction
    {
        /// <summary>
        /// Only stopped here, never started.
        /// </summary>
        private readonly SoundPlayerNode _spinSound;
        protected readonly IEnumerable<int> ScatterIcons;

        public ScatterScaleAction(IReelEngine engine, List<List<int>> viewReels, List<Line> winLines, ISpinConfig config, string animation,
            SoundPlayerNode winLinesSound, SoundPlayerNode spinSound, IEnumerable<int> scatterIcons, AbstractNode objectToScale)
            : base(engine, winLines, viewReels, config, winLinesSound, animation, objectToScale)
        {
            _spinSound = spinSound;
            ScatterIcons = scatterIcons;
        }

        protected override AbstractIntervalAction Build()
        {
            var allActions = new List<AbstractIntervalAction>();

            var item = CreateAnimationItem();

            // True when every win line has LineIndex 0 or there are no win lines; only then is the
            // spin sound stopped before the win sound starts.
            if (WinLines.Count(p => p.LineIndex != 0) == 0)
            {
                allActions.Add(CreateStopSoundAction());
            }

            allActions.Add(new PlaySoundAction(WinSound));
            allActions.Add(AllLinesBlinkAction());
            allActions.Add(new StopSoundAction(WinSound));
            allActions.Add(CreateSingleLineSoundBlinkAction(item));

            return new SeriesAction(allActions);
        }

        protected virtual AbstractIntervalAction CreateStopSoundAction()
        {
            return new StopSoundAction(_spinSound);
        }

        protected virtual AbstractIntervalAction CreateSingleLineSoundBlinkAction(AnimationScaleDataItem animationItem)
        {
            // An empty wild list means the sound comes from the first scatter-line icon that has
            // one.
            return new SingleScaleSoundBlinkAction(Engine, WinLines, Config, Animation, animationItem, new int[0], ObjectToScale);
        }

        protected virtual AbstractIntervalAction AllLinesBlinkAction()
        {
            return new AllScaleBlinkAction(Engine, WinLines, ViewReels, Config, WinSound, ObjectToScale);
        }

        protected virtual AnimationScaleDataItem CreateAnimationItem()
        {
            var resultItem = new AnimationScaleDataItem();

            var reelCount = Engine.ReelConfig.ReelCount;

            var scatterLine = GetScatterLine(reelCount);

            // With no matching scatter line, or one without icon indexes, the item stays empty;
            // the final blink then animates no icons and gets no sound.
            if (scatterLine?.IconsIndexes == null)
            {
                return resultItem;
            }

            foreach (var index in scatterLine.IconsIndexes)
            {
                resultItem.IconsBatch.Add(GetIconInfo(index));
            }
            return resultItem;
        }

        protected virtual Line GetScatterLine(int reelCount)
        {
            // Only each line's first icon is checked, mapped to reel index % reelCount and row
            // index / reelCount; First() throws on a line with no icon indexes, and null is
            // returned when no line matches.
            return WinLines.FirstOrDefault(p =>
            {
                var index = p.IconsIndexes.First();
                return p.LineIndex == 0 && ScatterIcons.Contains(ViewReels[index % reelCount][index / reelCount]);
            });
        }
    }
}
