/*
 * Turns a server spin response into a sequence of positioned item info records.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot280.Frame
{
    public interface ISlot280PositionedItemCalculator
    {
        IEnumerable<Slot280PositionedItemInfo> GetPositionedItemsInfo(TelmeRia.Core.ReelNetAPI.SpinResponse response);
    }
}
