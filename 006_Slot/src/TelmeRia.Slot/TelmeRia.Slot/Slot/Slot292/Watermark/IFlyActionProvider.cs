/*
 * Builds fly animations as interval actions for sticky watermark controls, either for a whole list
 * or for one control.
 */
using TelmeRia.Slot.Slot.Slot270.StickyWatermarks;
using Monosyne.Actions.Interval;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot292.Watermark
{
    public interface IFlyActionProvider
    {
        AbstractIntervalAction GetFlyAction(
            List<Slot270StickyWatermarkUiControl> nodeList);

        AbstractIntervalAction GetSingleFlyAction(
            Slot270StickyWatermarkUiControl node);
    }
}
