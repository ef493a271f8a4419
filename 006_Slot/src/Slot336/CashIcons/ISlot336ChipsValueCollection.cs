/*
 * Declares a collector that gathers chip values asynchronously and exposes its re-spin type.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot336.CashIcons;

public interface ISlot336ChipsValueCollection
{
    string ReSpinType { get; }
    Task CollectChipValuesAsync(CancellationToken token);
}
