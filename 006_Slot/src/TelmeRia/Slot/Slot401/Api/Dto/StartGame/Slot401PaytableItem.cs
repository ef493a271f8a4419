/*
 * Paytable entry holding an id, a name and a list of double prizes.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot401.Api.Dto.StartGame
{
	public class Slot401PaytableItem
		{
			public int id { get; set; }
			public string name { get; set; }
			public List<double> prizes { get; set; }
		}
}
