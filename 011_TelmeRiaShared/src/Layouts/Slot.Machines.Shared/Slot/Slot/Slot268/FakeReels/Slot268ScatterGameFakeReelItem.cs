/*
 * Data for one scatter-game outcome: a free spin amount and the fake reel symbol columns that go
 * with it.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot268.FakeReels
{
	public class Slot268ScatterGameFakeReelItem
	{
		public int FreeSpinAmount { get; set; }
		public List<List<int>> FakeReels { get; set; }
	}
}
