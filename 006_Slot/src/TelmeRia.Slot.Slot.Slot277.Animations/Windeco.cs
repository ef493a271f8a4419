/*
 * Holds landing and bonus-line helpers for slot 277. The bonus line action appends one extra win
 * line for each bonus icon that appears exactly three times in the view. The landing calculator
 * flags a landing condition on reel 0 and then on every second reel, in order, stopping at the
 * first reel that misses. The parametric landing animator only swaps in that calculator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot277.Animations
{
	internal class Slot277BonusLineAction : BonusLineAction
	{
		private const int IconsCountToWin = 3;

		public Slot277BonusLineAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines,
			ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation,
			SoundPlayerNode winSound, List<int> bonusIcons) : base(engine, viewReels, winLines, lineModel, lineRenderer,
			config, animation, winSound, bonusIcons)
		{
			// Replaces the lines the base stored, so the result is the original win lines followed
			// by any bonus lines.
			WinLines = GetBonusWinLines();
		}

		private Line[] GetBonusWinLines()
		{
			var result = new List<Line>(WinLines);
			result.AddRange(GetBonusWinLine());
			return result.ToArray();
		}

		private IEnumerable<Line> GetBonusWinLine()
		{
			var scatterLines = new List<Line>();
			// Each bonus icon is counted separately and can add at most one line.
			foreach (var icon in _bonusIcons)
			{
				var line = new Line
				{
					LineIndex = 0,
					IconsIndexes = new List<int>()
				};

				ViewReels.For((list, i, j) =>
				{
					if (list[i][j] == icon)
					{
						// Position is encoded as i + j * 5, with i the outer and j the inner
						// index; for example i = 2, j = 1 gives 7.
						line.IconsIndexes.Add(i + j * 5);
					}
				});
						
				// Exactly three matches are required; two or four occurrences add no line.
				if (line.IconsIndexes.Count == IconsCountToWin)
				{
					scatterLines.Add(line);
				}
			}

			return scatterLines;
		}
	}

	public class Slot277LandingCalculator : LandingCalculator
	{
		public Slot277LandingCalculator(IList<int> iconsCountPerReel, IList<int> iconIds, int minimumIconsToWin) : base(iconsCountPerReel, iconIds, minimumIconsToWin)
		{
		}

		public override void ProcessViewReels(List<List<int>> viewReels)
		{
			// Resets every flag so results from an earlier view do not carry over.
			Array.Clear(_landingConditions, 0, _landingConditions.Length);

			// Reel 0 is checked only for the first icon id, while later reels accept any of the
			// ids.
			_landingConditions[0] = viewReels[0].Contains(_iconIds[0]);

			if (!_landingConditions[0])
			{
				return;
			}

			// Only even reels are checked (0, 2, 4 for five reels), so odd reels stay false. A
			// miss stops the scan; if reel 2 lacks every id, reel 4 stays false.
			for (int i = 2; i < viewReels.Count; i += 2)
			{
				_landingConditions[i] = _iconIds.Any(iconId => viewReels[i].Contains(iconId));

				if (!_landingConditions[i])
				{
					return;
				}
			}
		}
	}
	
	internal class Slot277ParametricLandingAnimator : ParametricLandingAnimator
	{
		public Slot277ParametricLandingAnimator(ReelEngine reelEngine, int engineIndex, int gameSubTypeId,
			Func<List<List<int>>> viewReelsGetter, bool playLandingAfterStopPressed, int minIconsToWin,
			int[] maxIconsOnReel, params int[] iconsIds) : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter,
			playLandingAfterStopPressed, minIconsToWin, maxIconsOnReel, iconsIds)
		{
		}

		/// <summary>
		/// Swaps the base calculator for the slot 277 one, keeping the same arguments.
		/// </summary>
		protected override LandingCalculator CreateLandingCalculator(IList<int> maxLandingIconsOnReels, IList<int> iconsIds,
			int minIconsToWin)
		{
			return new Slot277LandingCalculator(maxLandingIconsOnReels, iconsIds, minIconsToWin);
		}
	}
}
