/*
 * Pairs a selection result holding the stop angle, duration and stop sector with a selector that
 * narrows candidate sectors to config entries for the requested prize id.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Wheel;
using TelmeRia.Slot.Wheel;
using TelmeRia.Slot.Wheel.CustomConfig;

namespace TelmeRia.Slot.Slot.Slot221.Wheel
{
  public class Slot221WheelSectorSelectionResult
  {
    public float AdjustDistanceAngle { get; set; }
    public int Duration { get; set; }
    public IWheelSector StopSector { get; set; }
  }

  public class Slot221WheelSectorSelector : SectorSelectorBase<Slot221WheelConfig>
  {
    private readonly Slot221WheelConfig _config;

    public Slot221WheelSectorSelector(Slot221WheelConfig config)
      : base(config)
    {
      _config = config;
    }

    protected override List<WheelCellSectorItemInfoBase> GetPrizeSectors(int prizeId)
    {
      // Returns an empty list when no entry has the prize id.
      return _config.SectorConfig.Where(i => i.PrizeId == prizeId).ToList();
    }
  }
}
