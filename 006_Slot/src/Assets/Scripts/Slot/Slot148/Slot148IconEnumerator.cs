/*
 * Replaces the icons listed in ServerFakeIcons (28, 29, 30) before initial reels or win tapes
 * reach the base enumerator.
 */
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot148
{
	public class Slot148IconEnumerator : DefaultIconEnumerator
	{
		public Slot148IconEnumerator(int reelCount, int lineCount)
			: base(reelCount, lineCount)
		{
		}

		public override void SetInitialReels(List<List<int>> initialReels)
		{
			// The caller's lists are changed in place before the base stores them.
			foreach (List<int> item in initialReels)
			{
				ReplaceIcons(item);
			}
			base.SetInitialReels(initialReels);
		}

		public override void SetWinTapes(int reel, IEnumerable<int> tapes)
		{
			// Copied to an array so ReplaceIcons can edit it in place; the array, not the original
			// sequence, goes to the base.
			int[] array = tapes.ToArray();
			ReplaceIcons(array);
			base.SetWinTapes(reel, array);
		}

		private void ReplaceIcons(IList<int> icons)
		{
			for (int i = 0; i < icons.Count; i++)
			{
				if (Slot148Constants.ServerFakeIcons.Contains(icons[i]))
				{
					// 7 and 6 equal StartLowIconId and LowIconsCount.
					icons[i] = RandomIconHelper.GetRandomIconByAmount(7, 6);
				}
			}
		}
	}
}
