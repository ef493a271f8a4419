/*
 * Picks a wheel stop for a prize. The subclass supplies the prize's sectors; they are ordered by
 * display index, one random sub-sector is drawn from each, and one of those becomes the prize.
 * Walking backwards from the prize for a random number of steps accumulates angular distance,
 * which is converted into a spin duration using the configured rotation speed and deceleration.
 * The result carries that duration, the prize's stop sector and the median angle where the walk
 * ended.
 */
using TelmeRia.Shared.Slot.Wheel;
using TelmeRia.Slot.Wheel;
using TelmeRia.Slot.Wheel.CustomConfig;
using Monosyne.Ext.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
namespace TelmeRia.Slot.Slot.Slot221.Wheel
{
  public abstract class SectorSelectorBase<TConfig> : IWheelSectorSelector<Slot221WheelSectorSelectionResult> where TConfig : IWheelConfig
  {
    protected readonly TConfig _config;

    protected abstract List<WheelCellSectorItemInfoBase> GetPrizeSectors(int prizeId);

    protected SectorSelectorBase(TConfig config) => this._config = config;

    public virtual Slot221WheelSectorSelectionResult Select(
      IReadOnlyList<IWheelSector> sectorList,
      int prizeId)
    {
      // Each prize sector contributes exactly one randomly chosen sub-sector, in display order.
      List<WheelCellSectorItemInfo> subSectors = this.GetPrizeSectors(prizeId).OrderBy<WheelCellSectorItemInfoBase, int>((Func<WheelCellSectorItemInfoBase, int>) (i => i.DisplayIndex)).Select<WheelCellSectorItemInfoBase, WheelCellSectorItemInfo>((Func<WheelCellSectorItemInfoBase, WheelCellSectorItemInfo>) (i => i.SubSectors[RandomUtils.Next(0, i.SubSectors.Count)])).ToList<WheelCellSectorItemInfo>();
      int prizeIndex = RandomUtils.Next(0, subSectors.Count);
      WheelCellSectorItemInfo prizeSector = subSectors[prizeIndex];
      int steps = RandomUtils.Next(1, 4);
      float distance = 0.0f;
      int currentIndex = prizeIndex;
      for (int step = 0; step < steps; ++step)
      {
        // Index 0 wraps to the last sub-sector, so the walk circles the list.
        int previousIndex = currentIndex - 1;
        if (previousIndex < 0)
          previousIndex = subSectors.Count - 1;
        IWheelSector currentSector = this.GetSectorFromSubSector(subSectors, sectorList, currentIndex);
        IWheelSector previousSector = this.GetSectorFromSubSector(subSectors, sectorList, previousIndex);
        // Neighbors resolving to the same wheel sector add a full 360-degree turn; a one-entry
        // list adds a turn per step.
        if (currentSector.Index == previousSector.Index)
          distance += 360f;
        distance += WheelUtils.GetDistance(currentSector.Segment.MedianAngle, previousSector.Segment.MedianAngle);
        currentIndex = previousIndex;
      }
      float rotationsPerMillisecond = WheelUtils.ToRotationsPerMillisecond(this._config.RotationsPerSecond * this._config.DecelerationFactor);
      float anglePerMillisecond = WheelUtils.ToAnglePerMillisecond(rotationsPerMillisecond);
      // Duration in milliseconds is distance divided by angle per millisecond: 720 degrees at 0.36
      // per ms gives 2000.
      int duration = Convert.ToInt32(distance / anglePerMillisecond);
      IWheelSector stopSector = sectorList.First<IWheelSector>((Func<IWheelSector, bool>) (i => i.Index == prizeSector.SectorIndex));
      // The sector where the backward walk ended provides the adjustment angle.
      IWheelSector adjustSector = this.GetSectorFromSubSector(subSectors, sectorList, currentIndex);
      return new Slot221WheelSectorSelectionResult()
      {
        Duration = duration,
        AdjustDistanceAngle = adjustSector.Segment.MedianAngle,
        StopSector = stopSector
      };
    }

    private IWheelSector GetSectorFromSubSector(
      IList<WheelCellSectorItemInfo> subSectors,
      IReadOnlyList<IWheelSector> sectors,
      int index)
    {
      int subSectorIndex = subSectors[index].SectorIndex;
      // First throws if no wheel sector has this sub-sector's index.
      return sectors.First<IWheelSector>((Func<IWheelSector, bool>) (i => i.Index == subSectorIndex));
    }
  }
}
