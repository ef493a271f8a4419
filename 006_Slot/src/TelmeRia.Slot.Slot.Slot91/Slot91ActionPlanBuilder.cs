/*
 * Builds the win-animation action sequences for this slot on top of the shared plan builder. A
 * Line with LineIndex 0 is treated as a set of icons to frame one by one, and any other index
 * selects payline LineIndex - 1 from the line model. The scatter and bonus builders fill an
 * AnimationLinesData with one item of paylines and a second item of yellow icon frames. The
 * regular and bonus builders first fold zero-win lines into one index-0 line. Every sequence maker
 * wraps the base sequence with the extra wild component's voice and animation in front and its
 * pause after; the plain and regular makers skip this while the component reports bonus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Icons;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;

using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Graphics.Primitives;
using Monosyne.Polyline;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot91
{
    internal class Slot91ActionPlanBuilder : BaseActionPlanBuilder
    {
        /// <summary>
        /// Shared with the action plan builder component; it supplies the extra wild voice,
        /// animation and pause actions and the IsBonus flag that gates them.
        /// </summary>
        private readonly Slot91ExtraWildComponent _extraWildComponent;

        public Slot91ActionPlanBuilder(ReelEngine engine, ILineModel lineModel, IReelsLinesObject lineRenderer, string animationName, IList<IReelAnimationActivator> anticipatorActivator, IReelAnimationActivator wildActivator, IReelAnimationActivator featureActivator, List<ReelsEngine.IconDescr> wildIcons, IWildEnumerator wildEnumerator, Slot91ExtraWildComponent extraWildComponent) : base(engine, lineModel, lineRenderer, animationName, anticipatorActivator, wildActivator, featureActivator, wildIcons, wildEnumerator)
        {
            _extraWildComponent = extraWildComponent;
        }
        
        /// <summary>
        /// Splits one payline into icon frames plus the leftover path: each winning icon's bound is
        /// cut out of the line's polyline, so the final polyline runs only between the framed
        /// icons.
        /// </summary>
        protected override AnimationLinesDataItem MakeExcludedLineDataItem(Line winLine, List<List<int>> viewReels, int wildIconIndex = -1)
        {
            var dataItem = new AnimationLinesDataItem();
            // LineIndex is 1-based in the win data, while the line model is indexed from 0.
            int i = winLine.LineIndex - 1;
            var polyline = lineModel.GetLineData(i);
            var color = lineModel.GetLine(i).Line.Vertices[0].Color;
            float width = lineModel.GetLine(i).Line.Width;
            foreach (var icon in winLine.IconsIndexes)
            {
                // Icon indexes are flattened row by row: with 5 reels, icon 7 is reel 7 % 5 = 2,
                // row 7 / 5 = 1.
                int reelId = icon % reelCount;
                int position = icon / reelCount;
                int iconIndex = GetDrawableId(viewReels[reelId][position]);
                int polyCount = viewReels[reelId].Count;
                // An icon counts as wild only if it matches the wild id and the wild enumerator's
                // size equals that reel's row count; the IconIndex flag is the negation of this.
                bool isWild = iconIndex == wildIconIndex && WildEnumerator.WildSize == polyCount;
                dataItem.IconsBatch.Add(new IconIndex(reelId, position, iconIndex, !isWild));
                var bound = GetBoundParams(isWild, reelId, icon, iconIndex);
                // The color is set on the bound before it is cloned, so the stored frame keeps the
                // payline color; each exclusion works on the polyline left by the previous icon.
                bound.Item1.Color = color;
                polyline = lineExcluder.Exclude(polyline, bound.Item2);
                dataItem.LinesBatch.Add(bound.Item1.Clone());
            }
            
            // Whatever remains of the payline after all cuts is drawn in white at the original
            // width.
            dataItem.LinesBatch.Add(new ColoringLine(Color.White, new Polyline(polyline.Points, width)));
            
            return dataItem;
        }

        /// <summary>
        /// Draws every real payline, then frames the icons of the first index-0 line if there is
        /// one; the break below ignores any later index-0 lines.
        /// </summary>
        public override AbstractIntervalAction BuildScatterLineAnimation(List<Line> winLines,
            List<List<int>> viewReels,
            ISpinConfig config,
            IAnticipationConfig anticipatorConfig,
            IReelSoundModel sounds)
        {
            var winData = new AnimationLinesData();
            var winDataItem = new AnimationLinesDataItem();
            foreach (var winLine in winLines)
                if (winLine.LineIndex != 0) winDataItem.LinesBatch.Add(lineModel.GetLine(winLine.LineIndex - 1));

            winData.Add(winDataItem);

            List<int> excludedIcons = null;
            for (int i = 0; i < winLines.Count; ++i)
            {
                if (winLines[i].LineIndex == 0)
                {
                    excludedIcons = winLines[i].IconsIndexes;
                    break;
                }
            }

            var startWilds = new List<AbstractIntervalAction>();
            var stopWilds = new List<AbstractIntervalAction>();
            // Wild animations are built against the payline item before the variable is reassigned
            // to the icon-frame item.
            BuildWildAnimations(viewReels, winLines, winData, startWilds, stopWilds, winDataItem);

            winDataItem = new AnimationLinesDataItem();
            if (excludedIcons != null)
            {
                foreach (var icon in excludedIcons)
                {
                    // Each icon gets a yellow symbol-bound frame and an IconIndex flagged true,
                    // with its view value mapped through GetDrawableId.
                    winDataItem.LinesBatch.Add(new ColoringLine(Color.Yellow, lineModel.GetSymbolBoundLine(icon).Line));
                    //окраска иконок
                    var reelId = icon % reelCount;
                    var position = icon / reelCount;
                    var iconId = GetDrawableId(viewReels[reelId][position]);
                    winDataItem.IconsBatch.Add(new IconIndex(reelId, position, iconId, true));
                }
            }

            winData.Add(winDataItem);
            // The custom sequence maker adds the extra wild actions regardless of IsBonus.
            return new SequenceInterval(MakeCustomSequenceActions(viewReels, startWilds, stopWilds, winData, config, sounds, config.BlinkIterations).ToList());
        }

        public override AbstractIntervalAction BuildAutoSpinsLineAnimation(List<Line> winLines,
            List<List<int>> viewReels,
            ISpinConfig config,
            IReelSoundModel sounds)
        {
            // With no enabled win the result is just a NoWinDelay wait; the override below also
            // counts a spin as enabled when reel index 4 shows value 2.
            if (!CheckWinLinesEnabled(winLines, viewReels))
                return ActionPlans.Delay(config.NoWinDelay);

            var winData = new AnimationLinesData();
            var winDataItem = new AnimationLinesDataItem();
            foreach (var winLine in winLines)
                if (winLine.LineIndex != 0)
                    winDataItem.LinesBatch.Add(lineModel.GetLine(winLine.LineIndex - 1));

            winData.Add(winDataItem);

            var startWilds = new List<AbstractIntervalAction>();
            var stopWilds = new List<AbstractIntervalAction>();
            BuildWildAnimations(viewReels, winLines, winData, startWilds, stopWilds, winDataItem);
            // Uses the plain sequence maker, so the extra wild actions are skipped in bonus state.
            return new SequenceInterval(MakeSequenceActions(viewReels, startWilds, stopWilds, winData, config, sounds, config.BlinkIterations).ToList());
        }

        public override AbstractIntervalAction BuildRegularLineAnimation(List<Line> winLines,
            List<List<int>> viewReels,
            ISpinConfig config,
            IReelSoundModel sounds)
        {
            
            // Zero-win lines are merged into one index-0 line at the end before the base builder
            // sees them.
            winLines = CreateNewWinLines(winLines, viewReels);

            return base.BuildRegularLineAnimation(winLines, viewReels, config, sounds);
        }

        public override AbstractIntervalAction BuildBonusLineAnimation(List<Line> winLines,
            List<List<int>> viewReels,
            ISpinConfig config,
            IAnticipationConfig anticipatorConfig,
            IReelSoundModel sounds)
        {
            
            winLines = CreateNewWinLines(winLines, viewReels);
            
            var winData = new AnimationLinesData();
            var winDataItem = new AnimationLinesDataItem();
            var excludedIcons = new List<int>();
            foreach (var winLine in winLines)
            {
                // Only icons whose raw view value is 0 get frames, whichever line they come from.
                var icons = winLine.IconsIndexes.Where(p => viewReels[p % reelCount][p / reelCount] == 0).ToList();

                if (icons.Count > 0)
                {
                    excludedIcons.AddRange(icons);
                }
                if (winLine.LineIndex != 0) winDataItem.LinesBatch.Add(lineModel.GetLine(winLine.LineIndex - 1));
            }

            winData.Add(winDataItem);

            winDataItem = new AnimationLinesDataItem();
            foreach (var icon in excludedIcons)
            {
                winDataItem.LinesBatch.Add(new ColoringLine(Color.Yellow, lineModel.GetSymbolBoundLine(icon).Line));
                //окраска иконок
                var reelId = icon % reelCount;
                var position = icon / reelCount;
                // The raw value is used here, and it is always 0 because of the filter above;
                // GetDrawableId would give the same result.
                var iconId = viewReels[reelId][position];
                winDataItem.IconsBatch.Add(new IconIndex(reelId, position, iconId, true));
            }

            winData.Add(winDataItem);
            
            // No wild start or stop actions are built for bonus lines, so empty lists are passed
            // instead.
            return new SequenceInterval(MakeCustomSequenceActions(viewReels, new List<AbstractIntervalAction>(), new List<AbstractIntervalAction>(), winData, config, sounds, config.BlinkIterations).ToList());
        }

        /// <summary>
        /// Example: lines A (win 0, icons 1, 2), B (win 5) and C (win 0, icons 2, 3) become [B,
        /// index-0 line with icons 1, 2, 3]. Paying lines keep their order. The merged line has
        /// WinAmount 0 and is appended only when some zero-win line had icons.
        /// </summary>
        private List<Line> CreateNewWinLines(List<Line> winLines, List<List<int>> viewReels)
        {
            List<Line> newWinLines = new List<Line>();

            var extraWild = new Line();

            extraWild.WinAmount = 0;
            extraWild.LineIndex = 0;
            extraWild.IconsIndexes = new List<int>();
            
            foreach (var winLine in winLines)
            {
                if (winLine.WinAmount == 0)
                {
                    foreach (var icon in winLine.IconsIndexes)
                    {
                        if (!extraWild.IconsIndexes.Contains(icon))
                        {
                            extraWild.IconsIndexes.Add(icon);
                        }
                    }
                }
                else
                {
                    newWinLines.Add(winLine);
                }
            }

            if (extraWild.IconsIndexes.Count > 0)
            {
                newWinLines.Add(extraWild);
            }
            return newWinLines;
        }

        protected override List<AbstractIntervalAction> MakeSequenceActions(List<List<int>> viewReels,
            List<AbstractIntervalAction> startWilds, List<AbstractIntervalAction> stopWilds,
            AnimationLinesData data,
            ISpinConfig config,
            IReelSoundModel sounds,
            int blinkIterations)
        {
            var sequence = base.MakeSequenceActions(viewReels, startWilds, stopWilds, data, config, sounds, blinkIterations);
            if (!_extraWildComponent.IsBonus)
            {
                // Inserting at 0 twice puts the voice action first, then the extra wild animation,
                // then the base sequence, and the pause last.
                sequence.Insert(0, _extraWildComponent.GetExtraWildAnimation());
                sequence.Insert(0, _extraWildComponent.GetRandomVoiceAction());
                sequence.Add(_extraWildComponent.GetPauseAction());
            }
            return sequence;
        }
        
        protected override List<AbstractIntervalAction> MakeCustomSequenceActions(List<List<int>> viewReels,
            List<AbstractIntervalAction> startWilds, List<AbstractIntervalAction> stopWilds,
            AnimationLinesData data,
            ISpinConfig config,
            IReelSoundModel sounds,
            int blinkIterations)
        {
            // Unlike the other two makers, this one adds the extra wild actions even in bonus
            // state.
            var sequence = base.MakeCustomSequenceActions(viewReels, startWilds, stopWilds, data, config, sounds, blinkIterations);
            
            sequence.Insert(0, _extraWildComponent.GetExtraWildAnimation());
            sequence.Insert(0, _extraWildComponent.GetRandomVoiceAction());
            sequence.Add(_extraWildComponent.GetPauseAction());
            
            return sequence;
        }

        protected override List<AbstractIntervalAction> MakeRegularLineSequenceActions(List<List<int>> viewReels,
            List<AbstractIntervalAction> startWilds, List<AbstractIntervalAction> stopWilds,
            AnimationLinesData data,
            ISpinConfig config,
            IReelSoundModel sounds,
            int blinkIterations)
        {
            var sequence = base.MakeRegularLineSequenceActions(viewReels, startWilds, stopWilds, data, config, sounds, blinkIterations);
            
            if (!_extraWildComponent.IsBonus)
            {
                sequence.Insert(0, _extraWildComponent.GetExtraWildAnimation());
                sequence.Insert(0, _extraWildComponent.GetRandomVoiceAction());
                sequence.Add(_extraWildComponent.GetPauseAction());
            }

            return sequence;
        }

        protected override bool CheckWinLinesEnabled(List<Line> winLines, List<List<int>> viewReels)
        {
            // A value of 2 anywhere on reel index 4 enables the win animation whatever the lines
            // say, so viewReels must hold at least five reels.
            var assEnabled = viewReels[4].Contains(2);
            if (assEnabled) return true;

            return base.CheckWinLinesEnabled(winLines, viewReels);
        }

        /// <summary>
        /// Maps a reel value to a drawable id: values below 13 pass through, and 13 and above shift
        /// by 4, so 13 becomes 17.
        /// </summary>
        private int GetDrawableId(int id)
        {
            if (id < 13)
            {
                return id;
            }

            return id + 4;
        }
    }
}
