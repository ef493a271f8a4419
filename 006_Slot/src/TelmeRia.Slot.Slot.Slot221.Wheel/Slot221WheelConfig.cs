/*
 * Wheel config extended with a per-sector layout of display index, prize id and cell sub-sectors.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Wheel;
using TelmeRia.Slot.Wheel.CustomConfig;

namespace TelmeRia.Slot.Slot.Slot221.Wheel
{
	public class Slot221WheelConfig : WheelConfig
	{
		public IList<WheelCellSectorItemInfoBase> SectorConfig { get; set; }
	}
}
