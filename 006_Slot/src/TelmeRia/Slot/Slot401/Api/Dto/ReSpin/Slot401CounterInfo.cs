/*
 * One respin counter: an id with total and current amounts.
 */
namespace TelmeRia.Slot.Slot.Slot401.Api.Dto.ReSpin
{
	public class Slot401CounterInfo
	{
		public int Id { get; set; }
		public int TotalAmount { get; set; }
		public int CurrentAmount { get; set; }
	}
}
