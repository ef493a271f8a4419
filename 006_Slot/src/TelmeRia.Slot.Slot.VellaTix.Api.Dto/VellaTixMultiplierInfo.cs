/*
 * Wraps one int multiplier, shared by free-spin and previous-response data.
 */
namespace TelmeRia.Slot.Slot.VellaTix.Api.Dto
{
	public class VellaTixMultiplierInfo
	{
		public int Multiplier { get; set; }
	}
}
