/*
 * Symbol enumerator that cleans the starting reels before passing them to its base. Each id below
 * the wild id, and each tall icon id, is replaced in place with a randomly chosen low icon. The
 * caller's list is changed as a result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot210
{
	internal class Slot210IconEnumerator : SymbolEnumerator
	{
		private readonly Random _random;

		public Slot210IconEnumerator(int reelCount, 
			int lineCount,
			List<Symbol> symbols,
			Func<int, int> correctFunction, 
			int[][] symbolReels = null)
			: base(reelCount, lineCount, symbols, correctFunction, symbolReels)
		{
			_random = new Random();
		}

		public override void SetInitialReels(List<List<int>> initialReels)
		{
			for (int i = 0; i < initialReels.Count; i++)
			{
				for (int j = 0; j < initialReels[i].Count; j++)
				{
					var id = initialReels[i][j];
					if (id < Slot210Constants.WildIconId || Slot210Constants.TallIconsIds.Contains(id))
					{
						initialReels[i][j] = GenLowIcon();
					}
				}
			}

			base.SetInitialReels(initialReels);
		}

		private int GenLowIcon()
		{
			// Picks one of the LowIconIds entries uniformly at random.
			int index = _random.Next(Slot210Constants.LowIconIds.Length);

			return Slot210Constants.LowIconIds[index];
		}
	}
}
