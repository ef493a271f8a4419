/*
 * Carries a list of free-spin counts plus the count won.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.VellaTix.Api.Dto
{
	public class FreeSpinCountInfoModel
	{
		public IList<long> FreeSpinCounts { get; set; }
		public int WinFreeSpinCount { get; set; }
	}
}
