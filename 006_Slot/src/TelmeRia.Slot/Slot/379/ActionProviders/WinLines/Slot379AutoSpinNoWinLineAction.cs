/*
 * Builds Slot379's auto-spin win-line presentation: when lines win, a win sound plays around a
 * parallel run of the base class's line blink and a per-icon animation on each winning cell.
 * Winning cells are collected once across all lines, mapped from flat index to reel and row, and
 * animated through the per-cell engines that Slot355ReelEngineHelper supplies.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Slot.Slot355;
using TelmeRia.Slot.Slot.Slot355.Animations;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using Line = TelmeRia.Core.ReelNetAPI.Model.Line;

namespace TelmeRia.Slot.Slot.Slot379.ActionProviders.WinLines
{
    /// <summary>
    /// No win line action with animation as in Slot355 version.
    /// </summary>
    internal class Slot379AutoSpinNoWinLineAction : AutoSpinNoWinLineAction
    {
        private readonly Slot355ReelEngineHelper _reelEngineHelper;
        /// <summary>
        /// Length of the empty interval between starting and stopping each icon's repeated
        /// animation, in the units EmptyIntervalAction takes.
        /// </summary>
        private const int AnimationDuration = 1500;

        public Slot379AutoSpinNoWinLineAction(
            Slot355ReelEngineHelper reelEngineHelper,
            IReelEngine engine,
            List<List<int>> viewReels,
            IEnumerable<Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            SoundPlayerNode winSound,
            SoundPlayerNode fsSound)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, winSound, fsSound)
        {
            _reelEngineHelper = reelEngineHelper;
        }

        protected override AbstractIntervalAction Build()
        {
            // With no winning lines the action is only the configured no-win delay, with no sound
            // or animation.
            if (WinLines.Length == 0)
            {
                return new DelayAction(Config.NoWinDelay);
            }

            return new SequenceInterval(
                new PlaySoundAction(WinSound),
                AllLineBlinkAction(true),
                new StopSoundAction(WinSound)
            );
        }

        protected override AbstractIntervalAction AllLineBlinkAction(bool isRepeating)
        {
            var animationActions = new List<AbstractIntervalAction>();

            var animationData = GetAnimationData();
            for (var i = 0; i < animationData.IconsBatch.Count; i++)
            {
                var iconInfo = animationData.IconsBatch[i];

                if (!iconInfo.IsAnimated)
                {
                    continue;
                }

                var action = new SequenceInterval(
                    StartAnimationOnIcon(iconInfo.Reel, iconInfo.Line),
                    new EmptyIntervalAction(AnimationDuration),
                    StopAnimationOnIcon(iconInfo.Reel, iconInfo.Line)
                );
                animationActions.Add(action);
            }

            // The base blink runs alongside the icon animations, so the whole action lasts as long
            // as the longest of them.
            animationActions.Add(base.AllLineBlinkAction(isRepeating));

            return new ParallelInterval(animationActions);
        }

        private AnimationLinesDataItem GetAnimationData()
        {
            var animationItem = new AnimationLinesDataItem();
            var reelCount = Engine.ReelConfig.ReelCount;
            var lineCount = Engine.ReelConfig.LineCount;
            // One flag per visible cell, so a cell on several winning lines is animated only once.
            var isAnimated = new bool[reelCount * lineCount];

            foreach (var line in WinLines)
            {
                foreach (var iconIndex in line.IconsIndexes)
                {
                    if (isAnimated[iconIndex])
                    {
                        continue;
                    }

                    animationItem.IconsBatch.Add(GetIconInfo(iconIndex));
                    isAnimated[iconIndex] = true;
                }
            }

            return animationItem;
        }

        protected virtual IconIndex GetIconInfo(int icon)
        {
            var reelCount = Engine.ReelConfig.ReelCount;
            // Flat indexes run row by row: with 5 reels, index 7 gives reel 7 % 5 = 2 and row 7 /
            // 5 = 1.
            var reelIndex = icon % reelCount;
            var lineIndex = icon / reelCount;
            var drawId = GetDrawId(reelIndex, lineIndex);

            return new IconIndex(reelIndex, lineIndex, drawId, true);
        }

        protected virtual int GetDrawId(int reelIndex, int lineIndex)
        {
            // ViewReels is indexed reel first, then row.
            return ViewReels[reelIndex][lineIndex];
        }

        protected virtual AbstractIntervalAction StartAnimationOnIcon(int reelIndex, int lineIndex)
        {
            return new FuncIntervalAction(() =>
            {
                // Each cell has its own engine in the helper, so its single stopped entity sits at
                // 0, 0; a cell with no entity is left alone.
                var engine = _reelEngineHelper.GetEngine(reelIndex, lineIndex);
                var entity = engine.GetStopedEntity(0, 0);

                if (entity == null)
                {
                    return;
                }
                
                engine.StartAnimation(entity, "repeated", null);
            }, true);
        }

        protected virtual AbstractIntervalAction StopAnimationOnIcon(int reelIndex, int lineIndex)
        {
            return new FuncIntervalAction(() =>
            {
                var entity = _reelEngineHelper.GetEngine(reelIndex, lineIndex).GetStopedEntity(0, 0);

                if (entity == null)
                {
                    return;
                }

                // The engine and entity are looked up again when the stop runs, not reused from
                // the start.
                _reelEngineHelper.GetEngine(reelIndex, lineIndex).StopAnimation(entity, "repeated");
            }, true);
        }
    }
} 
