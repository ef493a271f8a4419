/*
 * Overrides how the scatter no-win-line action builds its animation data. It asks for the scatter
 * line at an index equal to the engine's reel count. Each icon-index entry of that line then
 * becomes one icon entry in the batch.
 */
namespace TelmeRia.Slot.Slot.Slot354.WinLines
{
	using System.Collections.Generic;

	using TelmeRia.Core;
	using TelmeRia.Core.BaseGame;
	using TelmeRia.Core.BaseGame.Config;
	using TelmeRia.Core.Lines;
	using TelmeRia.Core.ReelNetAPI.Model;
	using TelmeRia.Core.ReelsSceneObjects;
	using TelmeRia.Core.Sounds;
	using TelmeRia.Slot.Actions.NoWinLines.Actions;

	using Monosyne.Scene.V3;

	internal class Slot354ScatterNoWinLineAction
		: ScatterNoWinLineAction
	{
		#region ..Constructors..
		public Slot354ScatterNoWinLineAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation, SoundPlayerNode winLinesSound, SoundPlayerNode spinSound, IEnumerable<int> scatterIcons)
			: base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winLinesSound, spinSound, scatterIcons)
		{
		}
		#endregion

		#region ..Methods..
		protected override AnimationLinesDataItem CreateAnimationItem()
		{
			var linesAnimationDataItem = new AnimationLinesDataItem();

			// The reel count is used as the line index, so an engine with 5 reels asks
			// GetScatterLine for index 5.
			var lineIndex = this.Engine.ReelConfig.ReelCount;
			Line line = this.GetScatterLine(lineIndex);

			// With no scatter line or no icon indexes, an empty item is returned and no icons are
			// animated.
			if (line?.IconsIndexes == null)
			{
				return linesAnimationDataItem;
			}

			foreach (var iconIndexesInLine in line.IconsIndexes)
			{
				linesAnimationDataItem.IconsBatch.Add(this.GetIconInfo(iconIndexesInLine));
			}

			return linesAnimationDataItem;
		}
		#endregion
	}
}
