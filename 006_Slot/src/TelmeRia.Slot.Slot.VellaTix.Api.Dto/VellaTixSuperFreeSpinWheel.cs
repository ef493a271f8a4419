/*
 * Holds the list of entries on the super free-spin wheel.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.VellaTix.Api.Dto
{
	public class VellaTixSuperFreeSpinWheel
	{
		public IList<VellaTixFreeSpinWheelWin> SuperFreeSpinWheelValues { get; set; }
	}
}
