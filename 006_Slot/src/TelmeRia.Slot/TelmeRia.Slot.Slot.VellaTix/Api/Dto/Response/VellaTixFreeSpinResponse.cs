/*
 * Free-spin result: every spin field plus the accumulated win and current multiplier.
 */
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;

namespace TelmeRia.Slot.Slot.VellaTix.Api.Dto
{
	public class VellaTixFreeSpinResponse : VellaTixSpinResponse
	{
		public VellaTixFreeSpinAccumulatedWin AccumulatedWin { get; set; }
		public VellaTixMultiplierInfo MultiplierInfo { get; set; }
	}
}
