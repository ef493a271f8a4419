/*
 * Auto-spin no-win-line animation for this slot. With no win lines it only waits briefly.
 * Otherwise it wraps the line blink in starting and stopping the win sound. The blink runs, in
 * parallel with the base class blink, a timed "repeated" animation on each winning icon position.
 * Positions on scatter lines are left out, each position is animated once however many lines share
 * it, and positions whose drawable equals the free-spin icon id are skipped. No coloring lines are
 * supplied.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot384.Animations
{
    internal class Slot384AutoSpinNoWinLineAction : AutoSpinNoWinLineAction
    {
        /// <summary>
        /// Durations passed to the interval actions: how long each icon holds its animation, and
        /// the short wait used when there are no win lines.
        /// </summary>
        private const int AnimationDuration = 3000;
        private const int Delay = 100;
        /// <summary>
        /// With the default of -1, an icon is skipped only if its drawable index is -1.
        /// </summary>
        private readonly int _freeSpinIconId;

        public Slot384AutoSpinNoWinLineAction(IReelEngine engine,
             List<List<int>> viewReels,
             IEnumerable<Line> winLines,
             ILineModel lineModel,
             IReelsLinesObject lineRenderer,
             ISpinConfig config,
             SoundPlayerNode winSound,
             SoundPlayerNode fsSound,
             int freeSpinIconId = -1)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, winSound, fsSound)
        {
            _freeSpinIconId = freeSpinIconId;
        }

        protected override AbstractIntervalAction Build()
        {
            // With no win lines, no sound is played and no icon is touched; only the short delay
            // runs.
            if (WinLines.Length == 0)
                return new DelayAction(Delay);

            return new SequenceInterval(
                new PlaySoundAction(WinSound),
                AllLineBlinkAction(true),
                new StopSoundAction(WinSound)
            );
        }


        protected override AbstractIntervalAction AllLineBlinkAction(bool isRepeating)
        {
            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();

            var animationData = GetAnimationData();

            for (int i = 0; i < animationData.IconsBatch.Count; i++)
            {
                IconIndex ii = animationData.IconsBatch[i];

                // Free-spin icons are left to other animations; only the remaining animated icons
                // get the start/hold/stop sequence.
                if (!ii.IsAnimated || ii.DrawableIndex == _freeSpinIconId)
                    continue;

                var action = new SequenceInterval(
                    StartAnimationOnIcon(ii.Reel, ii.Line),
                    new EmptyIntervalAction(AnimationDuration),
                    StopAnimationOnIcon(ii.Reel, ii.Line)
                    );

                actions.Add(action);
            }

            // The base blink runs alongside the per-icon sequences, so the parallel action lasts
            // as long as the longest of them.
            actions.Add(base.AllLineBlinkAction(isRepeating));

            return new ParallelInterval(actions);
        }

        /// <summary>
        /// An empty list means the base action has no coloring lines to work with.
        /// </summary>
        protected override IEnumerable<ColoringLine> GetColoringLines()
        {
            return new List<ColoringLine>();
        }

        protected virtual AnimationLinesDataItem GetAnimationData()
        {
            var da = new AnimationLinesDataItem();

            var reelCount = Engine.ReelConfig.ReelCount;
            var lineCount = Engine.ReelConfig.LineCount;

            // Flat flags indexed like the icon positions in the win lines. An icon that appears on
            // two win lines is added once, so it is not animated twice.
            bool[] animatedIndexes = new bool[reelCount * lineCount];

            foreach (var line in WinLines)
            {
                // Scatter lines are skipped, so scatter positions get no per-icon animation here.
                if (line.IsScatter)
                    continue;

                foreach (var icon in line.IconsIndexes)
                {
                    if (animatedIndexes[icon])
                        continue;

                    da.IconsBatch.Add(GetIconInfo(icon));

                    animatedIndexes[icon] = true;
                }
            }

            return da;
        }

        protected virtual IconIndex GetIconInfo(int icon)
        {
            var reelCount = Engine.ReelConfig.ReelCount;
            int reelId = icon % reelCount;
            int lineId = icon / reelCount;

            int drawId = GetDrawId(reelId, lineId);

            return new IconIndex(reelId, lineId, drawId, true);
        }

        protected virtual int GetDrawId(int reelIndex, int lineIndex)
        {
            // ViewReels is indexed by reel first, then line.
            return ViewReels[reelIndex][lineIndex];
        }

        protected virtual AbstractIntervalAction StartAnimationOnIcon(int reelIndex, int lineIndex)
        {
            return new FuncIntervalAction(() =>
            {
                Entity entity = Engine.GetStopedEntity(reelIndex, lineIndex);
                // A position with no stopped entity is skipped without error.
                if (entity == null)
                    return;

                Engine.StartAnimation(entity, "repeated", null);
            }, true);
        }

        protected virtual AbstractIntervalAction StopAnimationOnIcon(int reelIndex, int lineIndex)
        {
            return new FuncIntervalAction(() =>
            {
                Entity entity = Engine.GetStopedEntity(reelIndex, lineIndex);
                if (entity == null)
                    return;

                Engine.StopAnimation(entity, "repeated");
            }, true);
        }
    }
}
