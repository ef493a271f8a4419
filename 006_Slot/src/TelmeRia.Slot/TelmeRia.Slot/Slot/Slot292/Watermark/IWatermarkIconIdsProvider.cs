/*
 * Selects three subsets of dynamic icons from one input list: those that fly, those animated in
 * sequence, and those animated in parallel.
 */
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot292.Watermark
{
    public interface IWatermarkIconIdsProvider
    {
        List<DynamicIcon> GetFlyingIconIds(List<DynamicIcon> iconsList);
        List<DynamicIcon> GetSequentalAnimatedIconIds(List<DynamicIcon> iconsList);
        List<DynamicIcon> GetParallelAnimatedIconIds(List<DynamicIcon> iconsList);
    }
}
