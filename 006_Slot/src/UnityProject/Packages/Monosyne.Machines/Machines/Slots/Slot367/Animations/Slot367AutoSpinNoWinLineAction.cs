/*
 * Builds the presentation that runs after an auto-spin. With no winning lines it only waits
 * `Config.NoWinDelay`. Otherwise it plays the win sound, runs the line blink, then stops the
 * sound. Alongside the blink, each distinct icon on a winning line plays a "repeated" animation
 * for a fixed 1500 ms. `GetAnimationData` walks `WinLines` once and turns every flat icon index
 * into a reel/line position, skipping indexes already seen. `AllLineBlinkAction` then puts one
 * start-wait-stop sequence per icon in parallel with the base blink.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot367.Animations
{
    internal class Slot367AutoSpinNoWinLineAction : AutoSpinNoWinLineAction
    {
        /// <summary>
        /// Fixed length of every icon's animation before its stop action runs; the clip's own
        /// length is not consulted.
        /// </summary>
        private const int AnimationDuration = 1500; // milliseconds (1.5 seconds)

        public Slot367AutoSpinNoWinLineAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, SoundPlayerNode winSound, SoundPlayerNode fsSound) : base(engine, viewReels, winLines, lineModel, lineRenderer, config, winSound, fsSound)
        {
        }

        protected override AbstractIntervalAction Build()
        {
            // An empty `WinLines` short-circuits to a plain delay, so no sound, blink or icon
            // animation is built.
            if (WinLines.Length == 0)
            {
                return new DelayAction(Config.NoWinDelay);
            }

            // `StopSoundAction` sits after the whole parallel blink, so the win sound keeps
            // playing until the blink action finishes.
            return new SequenceInterval(
                new PlaySoundAction(WinSound),
                AllLineBlinkAction(true),
                new StopSoundAction(WinSound)
            );
        }
        
        /// <summary>
        /// Each animated icon gets a start, 1500 ms wait and stop sequence, and the base blink is
        /// added as one more branch of the same `ParallelInterval`.
        /// </summary>
        protected override AbstractIntervalAction AllLineBlinkAction(bool isRepeating)
        {
            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();
            AnimationLinesDataItem configLineData = GetAnimationData();
            for (int i = 0; i < configLineData.IconsBatch.Count; i++)
            {
                IconIndex icon = configLineData.IconsBatch[i];
                // `GetIconInfo` here always sets `IsAnimated` to true, so every collected icon
                // gets a sequence unless a subclass overrides `GetIconInfo`.
                if (icon.IsAnimated)
                {
                    // Run animation for AnimationDuration, then stop it
                    SequenceInterval iconAnimSeq = new SequenceInterval(
                        StartAnimationOnIcon(icon.Reel, icon.Line),      // Start repeated animation
                        new EmptyIntervalAction(AnimationDuration),      // Wait for animation to run
                        StopAnimationOnIcon(icon.Reel, icon.Line)        // Stop animation
                    );

                    actions.Add(iconAnimSeq);
                }
            }

            actions.Add(base.AllLineBlinkAction(isRepeating));

            return new ParallelInterval(actions);
        }
        
        /// <summary>
        /// Gathers each icon position that appears on any winning line exactly once, in the order
        /// first met across `WinLines`.
        /// </summary>
        private AnimationLinesDataItem GetAnimationData()
        {
            var configLineData = new AnimationLinesDataItem();

            var columnCount = Engine.ReelConfig.ReelCount;
            var rowCount = Engine.ReelConfig.LineCount;
            // Flags indexed by flat icon index, sized reels × rows; an index outside 0 to
            // ReelCount*LineCount-1 throws `IndexOutOfRangeException`.
            var visited = new bool[columnCount * rowCount];

            foreach (var line in WinLines)
            {
                foreach (var iconIndex in line.IconsIndexes)
                {
                    // An icon shared by two winning lines is added only for the first line, so it
                    // is not animated twice in parallel.
                    if (visited[iconIndex])
                    {
                        continue;
                    }

                    configLineData.IconsBatch.Add(
                        GetIconInfo(iconIndex)
                    );
                    visited[iconIndex] = true;
                }
            }

            return configLineData;
        }

        protected virtual IconIndex GetIconInfo(int icon)
        {
            var nbeOfDrums = Engine.ReelConfig.ReelCount;
            
            // position of the icon (i reel, y line)
            var i = icon % nbeOfDrums;
            var y = icon / nbeOfDrums;

            var drawableIndex = GetDrawId(i, y);
            
            return new IconIndex(i, y, drawableIndex, true);
        }

        protected virtual int GetDrawId(int reelIndex, int lineIndex)
        {
            // `ViewReels` is indexed as [reel][line] and yields the symbol id shown in that cell.
            return ViewReels[reelIndex][lineIndex];
        }
        
        protected virtual AbstractIntervalAction StartAnimationOnIcon(int reelIndex, int lineIndex)
        {
            return new FuncIntervalAction(() =>
            {
                Entity entity = Engine.GetStopedEntity(reelIndex, lineIndex);
                // No stopped entity at this cell means nothing to animate, so the action completes
                // without effect.
                if (entity == null)
                {
                    return;
                }

                // The animation name must match the one in `StopAnimationOnIcon`, or the repeated
                // animation is never stopped.
                Engine.StartAnimation(entity, "repeated");
            }, true);
        }

        protected virtual AbstractIntervalAction StopAnimationOnIcon(int reelIndex, int lineIndex)
        {
            return new FuncIntervalAction(() =>
            {
                Entity entity = Engine.GetStopedEntity(reelIndex, lineIndex);
                if (entity == null)
                {
                    return;
                }

                Engine.StopAnimation(entity, "repeated");
            }, true);
        }
    }
}
