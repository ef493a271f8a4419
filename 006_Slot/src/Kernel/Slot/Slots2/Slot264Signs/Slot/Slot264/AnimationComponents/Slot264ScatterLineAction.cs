/*
 * Builds the highlight for a scatter win on one reel engine: the scatter line's icons get yellow
 * bound lines and icon info, unless the win is too small.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.SlotCommon.Slot264;
using TelmeRia.Slot.Actions.Lines;
using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot264.AnimationComponents
{
	/// <inheritdoc/>
	internal class Slot264ScatterLineAction : ScatterLineAction
	{
		private readonly IScatterWinConfig _scatterWinConfig;

		/// <summary>
		/// When true, the minimum-icon check is skipped, so any scatter line that is found gets
		/// highlighted.
		/// </summary>
		private readonly bool _isFreeSpins;

		/// <inheritdoc/>
		public Slot264ScatterLineAction(IReelEngine engine,
		                                List<List<int>> viewReels,
		                                IEnumerable<Line> winLines,
		                                ILineModel lineModel,
		                                IReelsLinesObject lineRenderer,
		                                ISpinConfig config,
		                                string animation,
		                                SoundPlayerNode winLinesSound,
		                                SoundPlayerNode spinSound,
		                                IEnumerable<int> scatterIcons,
		                                IScatterWinConfig scatterWinConfig,
		                                bool isFreeSpins)
			: base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winLinesSound, spinSound, scatterIcons)
		{
			_scatterWinConfig = scatterWinConfig;
			_isFreeSpins = isFreeSpins;
		}

		protected override AnimationLinesDataItem CreateAnimationItem()
		{
			var animationItem = new AnimationLinesDataItem();
			// The scatter line is fetched at the index equal to the reel count, for example index
			// 5 on a five-reel engine.
			var lineIndex = Engine.ReelConfig.ReelCount;
			var winLine = GetScatterLine(lineIndex);

			// A missing line or a missing icon list gives an empty item, not null.
			if (winLine?.IconsIndexes == null)
				return animationItem;

			// Outside free spins a short line yields an empty item: with MinIconsToWin 3, two
			// scatters show nothing in the base game but are highlighted during free spins.
			if (!_isFreeSpins && winLine.IconsIndexes.Count < _scatterWinConfig.MinIconsToWin)
				return animationItem;

			foreach (var icon in winLine.IconsIndexes)
			{
				animationItem.LinesBatch.Add(new ColoringLine(Color.Yellow, LineModel.GetSymbolBoundLine(icon).Line));
				animationItem.IconsBatch.Add(GetIconInfo(icon));
			}

			return animationItem;
		}
	}
}
