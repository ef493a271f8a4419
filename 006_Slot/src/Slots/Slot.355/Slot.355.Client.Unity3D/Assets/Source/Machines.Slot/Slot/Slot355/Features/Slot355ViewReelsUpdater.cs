/*
 * Rewrites a spin model's view reels in place before they are shown. Server reel replacements are
 * applied first, then coil explosion table replacements. Finally, scatters that cannot count are
 * swapped for variants without a landing animation.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot355.Configs;
using TelmeRia.Slot.Slot.Slot355.Model;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot355.Features
{
	public class Slot355ViewReelsUpdater
	{
		private readonly Slot355IconsConfig _iconsConfig;

		public Slot355ViewReelsUpdater(Slot355IconsConfig iconsConfig)
		{
			_iconsConfig = iconsConfig;
		}

		public void Update(Slot355MaasSpinModel spinModel)
		{
			List<List<int>> viewReels = spinModel.ViewReels;

			spinModel.ViewReelsReplacements?.Replacements.ForEach(replacement => viewReels[replacement.Reel][replacement.Line] = replacement.DrawableIndex);

			spinModel.CoilsExplosionTableReplacements?.Replacements
					 .ForEach(replacement => viewReels[replacement.Key % viewReels.Count][replacement.Key / viewReels.Count] = replacement.Value.fromIcon);

			ReplaceScatters(viewReels);

			spinModel.ViewReels = viewReels;
		}

		private void ReplaceScatters(List<List<int>> viewReels)
		{
			// These are the positions of every free-spins icon across all reels.
			var foundIcons =  viewReels.Find(_iconsConfig.FreeSpinIcons);

			// Maps each reel index to whether it holds at least one free-spins icon. Keys run from
			// 0 in order, so an index in this map equals the reel number.
			Dictionary<int, bool> checkList = Enumerable.Range(0, viewReels.Count).ToDictionary(i => i, i => foundIcons.Any(idx => idx.Reel == i));

			var firstEmptyReel = checkList.FirstIndexOf(x => !x.Value);

			// When every reel has a scatter, all of them stay as they are.
			if(firstEmptyReel == -1)
			{
				return;
			}

			// Only scatters to the right of the first gap are replaced. With scatters on reels 0,
			// 1 and 3, the gap is reel 2, so only reel 3's scatter changes.
			foundIcons.Where(x => x.Reel > firstEmptyReel).ForEach(iconIndex => { ReplaceScatter(viewReels, iconIndex); });
		}

		private void ReplaceScatter(List<List<int>> viewReels, IconIndex iconIndex)
		{
			// A blue icon becomes blue without landing. Any other free-spins icon becomes the
			// yellow variant.
			var replacement = iconIndex.DrawableIndex == _iconsConfig.BlueIcon ? _iconsConfig.BlueIconWithoutLanding : _iconsConfig.YellowIconWithoutLanding;
			viewReels[iconIndex.Reel][iconIndex.Line] = replacement;
		}
	}
}
