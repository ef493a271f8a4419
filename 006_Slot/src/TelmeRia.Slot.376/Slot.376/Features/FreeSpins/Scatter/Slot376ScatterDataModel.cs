/*
 * Holds the values resolved for one scatter icon at a grid position. ExtraModel carries a second,
 * nested description of a double scatter when one is present.
 */
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Scatter
{
	public class Slot376ScatterDataModel
	{
		public int DrawableIndex { get; set; }
		public Point CurrentPosition { get; set; }
		public string Color { get; set; }
		public long Price { get; set; }
		public bool IsCounterMultiplier { get; set; }
		public int CounterMultiplier { get; set; }
		public bool IsJackpot { get; set; }
		public string JackpotType { get; set; }
		public int WinLinesMultiplier { get; set; }

		public Slot376ScatterDataModel ExtraModel { get; set; }
	}
}
