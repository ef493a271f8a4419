/*
 * Processes positioned item records asynchronously; its input type matches what
 * ISlot280PositionedItemCalculator returns.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot280.Frame
{
    public interface ISlot280PositionedItemProcessor
    {
        Task ProcessItemsAsync(IEnumerable<Slot280PositionedItemInfo> icons, CancellationToken token);
    }
}
