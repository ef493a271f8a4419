/*
 * Identifies a free-spin wheel result by int id and name.
 */
namespace TelmeRia.Slot.Slot.VellaTix.Api.Dto
{
	public class VellaTixFreeSpinWheelWin
	{
		public int FreeSpinId { get; set; }
		public string FreeSpinName { get; set; }
	}
}
