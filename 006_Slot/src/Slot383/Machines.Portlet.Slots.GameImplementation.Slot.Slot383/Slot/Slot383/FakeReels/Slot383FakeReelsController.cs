/*
 * Swaps mystery icons in the fake reel strips and pushes the result into the icon enumerator for
 * the spin animation. UpdateFakeReels uses the current spin response: each icon listed in
 * MysteryIconReplacements becomes the icon the server sent. When that list is empty, it falls back
 * to random regular icons. UpdateFakeReelsBeforeSpin always uses random regular icons. Both paths
 * get a new copy of the reels from the provider, edit it in place, transpose it and hand it to
 * SetSpinedReels.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot383.Configs;
using TelmeRia.Slot.Slot.Slot383.Model;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot383.FakeReels
{
	public class Slot383FakeReelsController : IFakeReelsController, ISlot383FakeReelsController
	{
		private readonly IIconEnumerator _iconEnumerator;
		private readonly ISlot383FakeReelsProvider _fakeReelsProvider;
		private readonly IResponseProvider<Slot383MaasSpinModel> _maasSpinResponseProvider;
		private readonly Slot383IconsConfig _iconsConfig;

		public Slot383FakeReelsController(IIconEnumerator iconEnumerator,
			ISlot383FakeReelsProvider _fakeReelsProvider, IResponseProvider<Slot383MaasSpinModel> maasSpinResponseProvider, Slot383IconsConfig iconsConfig)
		{
			_iconEnumerator = iconEnumerator;
			this._fakeReelsProvider = _fakeReelsProvider;
			_maasSpinResponseProvider = maasSpinResponseProvider;
			_iconsConfig = iconsConfig;
		}

		public void UpdateFakeReels()
		{
			// Without a current spin response there is nothing to map from, so the enumerator
			// keeps the reels it already had.
			if (_maasSpinResponseProvider.Current == null)
			{
				return;
			}
			var fakeReels = _fakeReelsProvider.GetFakeReels();
			ReplaceMysteryIcon(fakeReels);
			// The enumerator receives the transposed grid, not the provider's layout.
			var transposed = fakeReels.Transpose();
			_iconEnumerator.SetSpinedReels(transposed);
		}

		public void UpdateFakeReelsBeforeSpin()
		{
			var fakeReels = _fakeReelsProvider.GetFakeReelsBeforeSpin();
			ReplaceMysteryIconBeforeSpin(fakeReels);
			var transposed = fakeReels.Transpose();
			_iconEnumerator.SetSpinedReels(transposed);
		}

		private void ReplaceMysteryIcon(List<List<int>> fakeReels)
		{
			var mysteryIcons = _maasSpinResponseProvider?.Current?.MysteryIconReplacements;

			// No server mapping, so mystery icons fall back to random regular icons as they do
			// before a spin.
			if (mysteryIcons.IsNullOrEmpty())
			{
				ReplaceMysteryIconBeforeSpin(fakeReels);
				return;
			}
			fakeReels.For((reels, reel, line) =>
			{
				var originalIcon = reels[reel][line];
				// The first mapping whose FromIcon matches is used, and icons with no mapping are
				// left unchanged. For example, with a mapping 12 to 3, every 12 on every strip
				// becomes 3.
				var replacement = mysteryIcons.FirstOrDefault(i => i.FromIcon == originalIcon);

				if (replacement != null)
				{
					reels[reel][line] = replacement.ToIcon;
				}
			});
		}

		private void ReplaceMysteryIconBeforeSpin(List<List<int>> fakeReels)
		{
			foreach (var reel in fakeReels)
			{
				for (int i = 0; i < reel.Count; i++)
				{
					var icon = reel[i];
					if (_iconsConfig.MysteryIconIds.Contains(icon))
					{
						// Each mystery cell draws its own random regular icon, so two mystery
						// cells on one strip can end up different.
						reel[i] = _iconsConfig.RegularIconIds.RandomElement();
					}
				}
			}
		}
	}
}
