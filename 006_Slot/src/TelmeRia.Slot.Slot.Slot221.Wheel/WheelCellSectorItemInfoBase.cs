/*
 * Config entry for one visible wheel sector: its scene display index, its prize id and the cell
 * sub-sectors it spans.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Wheel.CustomConfig;

namespace TelmeRia.Slot.Slot.Slot221.Wheel
{
  public class WheelCellSectorItemInfoBase
  {
    public int DisplayIndex { get; set; }
    public int PrizeId { get; set; }
    public IList<WheelCellSectorItemInfo> SubSectors { get; set; }
  }
}
