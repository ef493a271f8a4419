/*
 * Holds one wedge of a slot 383 bonus wheel with its id, disabled flag and prize.
 */
namespace TelmeRia.Slot.Slot.Slot383.ExternalBonus.Model
{
	public class Bonus383WheelWedgeModel
	{
		public int WedgeId { get; set; }

		public bool Disabled { get; set; }

		public Bonus383WheelPrizeModel Prize { get; set; }
	}
}
