/*
 * Wraps the accumulated free-spin win as one long value.
 */
namespace TelmeRia.Slot.Slot.VellaTix.Api.Dto
{
	public class VellaTixFreeSpinAccumulatedWin
	{
		public long Value { get; set; }
	}
}
