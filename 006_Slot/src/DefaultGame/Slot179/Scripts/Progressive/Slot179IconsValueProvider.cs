/*
 * Reuses the Slot137 icon value provider, reading prices into the progress_txt text with no
 * prefix.
 */
using TelmeRia.Slot.Slot.Slot137;

namespace TelmeRia.Slot.Slot.Slot179.Progressive
{
	internal class Slot179IconsValueProvider : Slot137IconsValueProvider
	{
		protected override string PriceTextName { get { return "progress_txt"; } }
		protected override string PricePrefix { get { return string.Empty; } }
		public Slot179IconsValueProvider()
		{
		}
	}
}
