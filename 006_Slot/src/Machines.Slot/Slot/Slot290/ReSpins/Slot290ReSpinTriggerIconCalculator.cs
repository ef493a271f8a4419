/*
 * For any spin response, yields one positioned item at point (0, 0) with size 1 by 8. The
 * response's contents are not read.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot280.Frame;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins
{
    public class Slot290ReSpinTriggerIconCalculator : ISlot280PositionedItemCalculator
    {
        public IEnumerable<Slot280PositionedItemInfo> GetPositionedItemsInfo(SpinResponse response)
        {
            yield return new Slot280PositionedItemInfo
            {
                Position = new Point(0, 0),
                Size = new Size(1, 8)
            };
        }
    }
}
