/*
 * Builds the regular-spin win animation for one reel engine. It expands wilds, plays every win
 * line once with sound, then keeps cycling the lines without sound, and finally stops the wild
 * animation. CreateAnimationItem decides per icon whether it is drawn as an expanded wild or as
 * its real symbol.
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
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions;
using Monosyne.Graphics.Primitives;
using Monosyne.Polyline;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot143.Animations
{
    internal class Slot143RegularSpinExpandableWildLineAction:
        RegularSpinExpandableWildLineAction
	{
		public Slot143RegularSpinExpandableWildLineAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines,
			ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation, List<int> wildIndexes,
			List<int> bonusIndexes, List<int> scatterIndexes, SoundPlayerNode sound, IWildEnumerator wildEnumerator,
			IReelAnimationActivator wildActivator, IExpandableWildOperations wildOperations) : base(engine, viewReels, winLines,
			lineModel, lineRenderer, config, animation, wildIndexes, bonusIndexes, scatterIndexes, sound, wildEnumerator,
			wildActivator, wildOperations)
		{
		}
		
		protected override AnimationLinesDataItem CreateAnimationItem(Line winLine, int wildIconIndex = -1)
		{
			var item = new AnimationLinesDataItem();
			var lineNumber = winLine.LineIndex - 1;
			var linePoints = LineModel.GetLineData(lineNumber);
			var color = LineModel.GetLine(lineNumber).Line.Vertices[0].Color;
			var w = LineModel.GetLine(lineNumber).Line.Width;
			
			var reelsCount = Engine.ReelConfig.ReelCount;
			foreach (var iconIndex in winLine.IconsIndexes)
			{
				// Icon indexes count across reels first, then down rows. With 5 reels, index 12
				// gives reel 12 % 5 = 2 and row 12 / 5 = 2.
				var reel = iconIndex % reelsCount;
				var row = iconIndex / reelsCount;
				// On a reel holding an expanded wild, the icon is shown as the first wild index
				// with a false flag, and the bound line covering the whole reel takes the line
				// color.
				if (WildOperations.IsExpandableWild(WildReels, reel))
				{
					item.IconsBatch.Add(new IconIndex(reel,row, _wildIndexes[0], false));
					LineModel.GetReelBoundLine(reel, iconIndex).Color = color;
				}
				else
				{
					// On other reels the actual view icon is used with a true flag, and only that
					// symbol's bound line is colored.
					item.IconsBatch.Add(new IconIndex(reel, row, ViewReels[reel][row], true));
					LineModel.GetSymbolBoundLine(iconIndex).Color = color;
				}
			}
			
			// The line's color is applied to the bound lines only. The path itself is always drawn
			// in white, using the model's points and width.
			item.LinesBatch.Add(new ColoringLine(Monosyne.Color.White, new Polyline(linePoints.Points, w, false)));
			return item;
		}
		protected override AbstractIntervalAction Build()
		{
			// Because && binds tighter than ||, the result is empty when there are no win lines,
			// or when the single win line is a bonus or scatter line.
			if (WinLines.Length == 0 || WinLines.Length == 1 && IsBonusOrScatterWinLine(WinLines[0]))
			{
				return new EmptyIntervalAction(); 
			}
			var allLinesBlinkAction = AllLineBlinkAction(true);
			var colorLineActions = new List<AbstractIntervalAction>()
			{
				new PlaySoundAction(WinSound),
				allLinesBlinkAction,
				new StopSoundAction(WinSound)
			};
			// The same blink action instance is placed in both lists. The first list wraps it in
			// sound; the repeating list replays it silently.
			var colorActionsSkippable = new List<AbstractIntervalAction> { allLinesBlinkAction };

			// Bonus and scatter lines are skipped, so they get neither the with-sound nor the
			// silent single-line step.
			foreach (var line in WinLines.Where(line => !IsBonusOrScatterWinLine(line)))
			{
				colorLineActions.Add(GetSingleLineWithSoundAction(line));
				colorActionsSkippable.Add(GetSingleLineWithoutSoundAction(line));
			}

			// The sound pass runs once, then the silent sequence is handed to RepeatInterval. Both
			// sequences are skippable.
			var colorActionsCycle = new SeriesAction(new SkippableSeriesAction(colorLineActions),
				new RepeatInterval(new SkippableSeriesAction(colorActionsSkippable))
			);

			// The expansion uses _wildIndexes and stores its activator parameters for the stop
			// step at the end of the series.
			var wildAndScattersAction = WildOperations.ExpandWildAction(ViewReels, _wildIndexes, WildEnumerator, WildActivator, WildReels);
			ReelActivatorParameters = wildAndScattersAction.Item1;

			// The line cycle starts only after the wild expansion finishes. The stop step uses the
			// parameters saved above.
			return new SeriesAction(
					wildAndScattersAction.Item2,
					colorActionsCycle,
					WildOperations.GetStopWildAction(WildActivator, ReelActivatorParameters)
				);
		}
	}
	
}
