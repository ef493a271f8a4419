/*
 * Animates a scatter line on top of ScatterLineAction. It takes the first scatter win line whose
 * first icon is a scatter icon in the view reels, and builds an animation item that holds a yellow
 * coloring line and an icon entry for each index of that line. Flat icon indexes are split into
 * reel and line using the configured reel count. No extra coloring lines are returned, and the
 * blink is a Slot379SingleLineSoundBlinkAction with an empty wild list.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot355;
using TelmeRia.Slot.Slot.Slot355.Configs;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Line = TelmeRia.Core.ReelNetAPI.Model.Line;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot379.ActionProviders.WinLines
{
    /// <summary>
    /// Same as <see cref="Slot355.Animations.Slot355ScatterLineAction"/> but with not winning jacks
    /// </summary>
    internal class Slot379ScatterNoWinLineAction : ScatterLineAction
    {
        private readonly Slot355ReelEngineHelper _reelEngineHelper;
        private readonly ISlot355ParamsConfig _paramsConfig;

        public Slot379ScatterNoWinLineAction(
            Slot355ReelEngineHelper reelEngineHelper,
            ISlot355ParamsConfig paramsConfig,
            IReelEngine engine,
            List<List<int>> viewReels,
            IEnumerable<Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            SoundPlayerNode winLinesSound,
            SoundPlayerNode spinSound,
            IEnumerable<int> scatterIcons)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, 
                winLinesSound, spinSound, scatterIcons)
        {
            _reelEngineHelper = reelEngineHelper;
            _paramsConfig = paramsConfig;
        }

        protected override AnimationLinesDataItem CreateAnimationItem()
        {
            var animationItem = new AnimationLinesDataItem();
            var reelCount = _paramsConfig.ReelCount;

            var scatterLine = GetScatterLine(reelCount);
            // If no scatter line matches, or the match has no indexes, the item is returned empty
            // and nothing is highlighted.
            if (scatterLine?.IconsIndexes == null)
            {
                return animationItem;
            }

            foreach (var index in scatterLine.IconsIndexes)
            {
                // Each index adds a yellow segment taken from the line model's symbol bound line,
                // plus the matching icon info.
                animationItem.LinesBatch.Add(new ColoringLine(Color.Yellow, LineModel.GetSymbolBoundLine(index).Line));
                animationItem.IconsBatch.Add(GetIconInfo(index));
            }

            return animationItem;
        }

        /// <summary>
        /// Only the first index of each line is checked: index % reelCount picks the reel and index
        /// / reelCount the row. For example, with 5 reels index 12 is reel 2, row 2. A line with no
        /// indexes would make First throw.
        /// </summary>
        protected override Line GetScatterLine(int reelCount)
        {
            return WinLines.FirstOrDefault(p =>
            {
                var index = p.IconsIndexes.First();
                return p.IsScatter && ScatterIcons.Contains(ViewReels[index % reelCount][index / reelCount]);
            });
        }

        protected override IconIndex GetIconInfo(int icon)
        {
            var reelCount = _paramsConfig.ReelCount;
            var reelIndex = icon % reelCount;
            var lineIndex = icon / reelCount;
            var drawId = GetDrawId(reelIndex, lineIndex);

            return new IconIndex(reelIndex, lineIndex, drawId, true);
        }

        /// <summary>
        /// Returns no coloring lines for this step.
        /// </summary>
        protected override IEnumerable<ColoringLine> GetColoringLines()
        {
            return new List<ColoringLine>();
        }

        /// <summary>
        /// The empty int array means no icon counts as wild, and the no-sound action is passed as
        /// null.
        /// </summary>
        protected override AbstractIntervalAction CreateSingleLineSoundBlinkAction(AnimationLinesDataItem animationItem)
        {
            var singleLine = new Slot379SingleLineSoundBlinkAction(
                _reelEngineHelper,
                Engine,
                WinLines,
                animationItem,
                new int[] { },
                null,
                LineModel,
                LineRenderer,
                Config,
                Animation
            );

            return singleLine;
        }
    }
} 
