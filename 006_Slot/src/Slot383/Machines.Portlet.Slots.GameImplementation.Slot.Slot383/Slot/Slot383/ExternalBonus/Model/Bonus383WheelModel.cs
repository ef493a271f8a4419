/*
 * Plain data holder for one wheel: its name, current and total counters, and its list of wedges.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot383.ExternalBonus.Model
{
	public class Bonus383WheelModel
	{
		public string WheelName { get; set; }

		public int CurrentCounter { get; set; }

		public int TotalCounter { get; set; }

		public IList<Bonus383WheelWedgeModel> Wedges { get; set; }
	}
}
