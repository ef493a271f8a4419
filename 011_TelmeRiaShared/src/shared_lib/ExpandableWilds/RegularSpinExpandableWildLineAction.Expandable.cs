/*
 * Changes the regular win-line presentation so that reels holding expandable wilds are shown
 * expanded. The wild reels are worked out once, from the view reels and win lines, through
 * IExpandableWildOperations. Build runs the expand step, the base presentation and a stop-wild
 * step in series. Each single-line action is prefixed with an update-wild step and uses the
 * expandable-wild blink actions. ReelActivatorParameters is the state they share: Build fills it
 * from the expand step, and the line, blink and stop actions built afterwards read it.
 */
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
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.SlotCommon.Slot94;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Polyline;
using Monosyne.Scene.V3;
using Monosyne.Graphics;
using Monosyne.Graphics.Primitives;
using Monosyne.Extensions;
using TelmeRia.Slot.SlotCommon.Slot106;

namespace TelmeRia.Slot.Actions.ExpandableWilds
{
    /// <summary>
    /// Contains changes from RegularSpinLineAction base class to support expandable wilds
    /// </summary>
    internal class RegularSpinExpandableWildLineAction : RegularSpinLineAction
    {
        protected readonly IWildEnumerator WildEnumerator;
        protected readonly IReelAnimationActivator WildActivator;
        protected readonly IExpandableWildOperations WildOperations;
        protected readonly List<int> WildReels;

        private readonly int _reelCount;

        /// <summary>
        /// This is an empty list until Build replaces it with the parameters returned by
        /// ExpandWildAction.
        /// </summary>
        protected List<ReelActivatorParameters> ReelActivatorParameters;

        public RegularSpinExpandableWildLineAction(IReelEngine engine,
            List<List<int>> viewReels,
            IEnumerable<Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            List<int> wildIndexes,
            List<int> bonusIndexes,
            List<int> scatterIndexes,
            SoundPlayerNode sound,
            IWildEnumerator wildEnumerator,
            IReelAnimationActivator wildActivator,
            IExpandableWildOperations wildOperations)
            : base(
                engine,
                viewReels,
                winLines,
                lineModel,
                lineRenderer, config, animation, wildIndexes, bonusIndexes, scatterIndexes, sound)
        {
            WildEnumerator = wildEnumerator;
            WildActivator = wildActivator;
            WildOperations = wildOperations;

            _reelCount = Engine.ReelConfig.ReelCount;

            ReelActivatorParameters = new List<ReelActivatorParameters>();
            // Computed once from the data passed in at construction. Later edits to ViewReels or
            // WinLines do not change which reels count as expandable.
            WildReels = WildOperations.GetExpandableWildReels(ViewReels, WinLines, _wildIndexes, WildEnumerator);
        }

        protected override AbstractIntervalAction Build()
        {
			var actionsData = WildOperations.ExpandWildAction(ViewReels, 
                _wildIndexes, 
                WildEnumerator, 
                WildActivator,
                WildReels);
			// This is assigned before base.Build() runs, so any override that base.Build() reaches
			// sees the expand parameters instead of the empty list.
			ReelActivatorParameters = actionsData.Item1;
			// The order is expand wilds, then the inherited win presentation, then stop the wild
			// animations using the same parameters.
			return new SeriesAction(actionsData.Item2,
				 base.Build(),
				 WildOperations.GetStopWildAction(WildActivator, ReelActivatorParameters));
        }

        protected override AbstractIntervalAction AllLineBlinkAction(bool isRepeating = true)
        {
            // Only the action from the returned pair is used. ReelActivatorParameters keeps the
            // value set in Build, unlike the scatter variant, which stores the returned list.
            return WildOperations.AllLinesBlinkAction(
                base.AllLineBlinkAction(isRepeating), 
                ReelActivatorParameters, 
                ViewReels,
                WinLines,
                _wildIndexes,
                WildEnumerator,
                WildActivator,
                WildReels,
                _reelCount)
                .Item2;
        }

        protected override AbstractIntervalAction GetSingleLineWithoutSoundAction(Line line)
        {
            // Both the silent and sound versions get the update-wild prefix from CollectLineAction
            // and receive the wild indexes and activator, so they can time the blink against the
            // wild animation.
            return CollectLineAction(
                line, 
                new SingleLineExpandableWildBlinkAction(
					Engine, 
					WinLines, 
					LineModel, 
					LineRenderer, 
					Config, 
					Animation,
                    GetAnimationItem(line),
                    _wildIndexes,
                    WildActivator));
        }

        protected override AbstractIntervalAction GetSingleLineWithSoundAction(Line line)
        {
            return CollectLineAction(
                line,
                new SingleLineExpandableWildSoundBlinkAction(
                    Engine,
                    WinLines,
                    LineModel, 
                    LineRenderer, 
                    Config, 
                    Animation,
                    GetAnimationItem(line),
                    _wildIndexes,
                    WildActivator));
        }

        protected override AnimationLinesDataItem CreateAnimationItem(Line winLine, int wildIconIndex = -1)
        {
			var data = new AnimationLinesDataItem();

			// Line indexes are 1-based here, while the line model is indexed from 0.
			int lineIndex = winLine.LineIndex - 1;
			var polylinePoints = LineModel.GetLineData(lineIndex);
			var color = LineModel.GetLine(lineIndex).Line.Vertices[0].Color;
			float lineWidth = LineModel.GetLine(lineIndex).Line.Width;
			int reelCount = _reelCount;
			foreach (int icon in winLine.IconsIndexes)
			{
				// Icon positions are flattened row by row. For example, with 5 reels, icon 12
				// gives reel 2 and row 2.
				int reel = icon % reelCount;
				int line = icon / reelCount;

                if (WildOperations.IsExpandableWild(WildReels, reel))
				{
					// The whole reel is recorded as the first wild index, so _wildIndexes must be
					// non-empty. The single-line blink action matches this entry against the wild
					// list to take its duration from the wild activator.
					data.IconsBatch.Add(new IconIndex(reel, line, _wildIndexes[0]));

					LineModel.GetReelBoundLine(reel, icon).Color = color;
					// The covered segment is coloured with the line's colour and cut out of the
					// polyline, so only the parts between highlighted cells remain for the final
					// white line.
					polylinePoints = LineExcluder.Exclude(polylinePoints, LineModel.GetReelBoundLineData(reel, icon));
					data.LinesBatch.Add(new ColoringLine(color, LineModel.GetReelBoundLine(reel, icon).Line));
				}
				else
				{
					// Regular icons keep their own symbol from the view reels, and only these
					// entries pass true as the last argument.
					data.IconsBatch.Add(new IconIndex(reel, line, ViewReels[reel][line], true));

					LineModel.GetSymbolBoundLine(icon).Color = color;
					polylinePoints = LineExcluder.Exclude(polylinePoints, LineModel.GetSymbolBoundLineData(icon));
					data.LinesBatch.Add(new ColoringLine(color, LineModel.GetSymbolBoundLine(icon).Line));
				}
			}
			// Whatever is left of the line after all exclusions is drawn in white at the line's
			// original width.
			data.LinesBatch.Add(new ColoringLine(Color.White, new Polyline(polylinePoints.Points, lineWidth, false)));
			return data;
		}

		/// <summary>
		/// Prefixes a single-line action with the update-wild step for that line. The returned
		/// parameter list is not stored.
		/// </summary>
		protected AbstractIntervalAction CollectLineAction(Line line, AbstractIntervalAction baseAction)
        {
            var actionsData = WildOperations.UpdateWildAction(
                ReelActivatorParameters, 
                ViewReels, 
                line, 
                _wildIndexes, 
                WildEnumerator, 
                WildActivator, 
                WildReels, 
                _reelCount);

            return new SeriesAction(actionsData.Item2, baseAction);
        }
    }
}
