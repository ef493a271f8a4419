/*
 * Plain data holder pairing a prize type string with an integer value.
 */
namespace TelmeRia.Slot.Slot.Slot383.ExternalBonus.Model
{
	public class Bonus383WheelPrizeModel
	{
		public string PrizeType { get; set; }
		public int Value { get; set; }
	}
}
