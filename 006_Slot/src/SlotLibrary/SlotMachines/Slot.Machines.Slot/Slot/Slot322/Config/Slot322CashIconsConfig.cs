/*
 * Default icon-id lists for cash and kite icons, plus a list of multiplier values, each held in a
 * settable property so configuration can replace any list.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot322.Config
{
	public class Slot322CashIconsConfig : ISlot322CashIconsConfig
	{
		public IList<int> CashIcons { get; set; } = new List<int> { 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41 };

		public IList<int> KiteIcons { get; set; } = new List<int> { 23, 24, 25, 26 };

		public IList<int> Multipliers { get; set; } = new List<int> { 25, 50, 75, 100, 125, 150, 175, 200, 225, 250, 300, 400, 500, 1000, 2000 };
	}
}
