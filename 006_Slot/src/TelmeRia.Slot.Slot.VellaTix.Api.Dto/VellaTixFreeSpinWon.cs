/*
 * Wraps the number of free spins won as an int.
 */
namespace TelmeRia.Slot.Slot.VellaTix.Api.Dto
{
	public class VellaTixFreeSpinWon
	{
		public int Amount { get; set; }
	}
}
