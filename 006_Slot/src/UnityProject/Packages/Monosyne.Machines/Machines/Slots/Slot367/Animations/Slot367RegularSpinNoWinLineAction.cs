/*
 * Regular-spin counterpart of the no-win-line presentation. It runs the base line blink in
 * parallel with a start-wait-stop sequence for each distinct winning-line icon that is flagged as
 * animated. Unlike the auto-spin version, each icon's wait equals the duration of that symbol's
 * own animation, looked up from the engine's icon model. Icons are collected once each by walking
 * `WinLines` with a visited array over flat indexes. The start and stop actions and the icon info
 * come from the base class.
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
using Monosyne.Actions.Interval;
using Monosyne.Animations;
using Monosyne.Entities;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Controls.Image;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot367.Animations
{
    internal class Slot367RegularSpinNoWinLineAction : RegularSpinNoWinLineAction
    {
        public Slot367RegularSpinNoWinLineAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, 
            ISpinConfig config, string animation, List<int> wildIndexes, List<int> bonusIndexes, List<int> scatterIndexes, SoundPlayerNode sound, IList<int> excludeIndexes = null) 
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIndexes, bonusIndexes, scatterIndexes, sound, excludeIndexes)
        {
        }

        protected override AbstractIntervalAction AllLineBlinkAction(bool isRepeating = true)
        {
            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();
            AnimationLinesDataItem configLineData = GetAnimationData();
            for (int i = 0; i < configLineData.IconsBatch.Count; i++)
            {
                IconIndex icon = configLineData.IconsBatch[i];
                if (icon.IsAnimated)
                {
                    // Looks up the symbol's node by drawable index; a missing node or animation
                    // gives a 0 ms wait, so start and stop run back-to-back.
                    var node = Engine.IconModel.Icon(icon.DrawableIndex, true);
                    var animData = node?.GetAnimation();
                    var animDur = animData?.DurationInMilliseconds ?? 0;
                    SequenceInterval iconAnimSeq = new SequenceInterval(
                        StartAnimationOnIcon(icon.Reel, icon.Line),
                        new EmptyIntervalAction(animDur),
                        StopAnimationOnIcon(icon.Reel, icon.Line)
                    );

                    actions.Add(iconAnimSeq);
                }
            }

            // The base blink runs as one more parallel branch beside the per-icon sequences.
            actions.Add(base.AllLineBlinkAction(isRepeating));

            return new ParallelInterval(actions);
        }
        
        private AnimationLinesDataItem GetAnimationData()
        {
            var configLineData = new AnimationLinesDataItem();

            var columnCount = Engine.ReelConfig.ReelCount;
            var rowCount = Engine.ReelConfig.LineCount;
            // One flag per cell, reels × rows; a flat index at or beyond that size throws.
            var visited = new bool[columnCount * rowCount];

            foreach (var line in WinLines)
            {
                foreach (var iconIndex in line.IconsIndexes)
                {
                    // Skips an icon already collected from an earlier winning line, so each cell
                    // is animated once.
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
    }
}
