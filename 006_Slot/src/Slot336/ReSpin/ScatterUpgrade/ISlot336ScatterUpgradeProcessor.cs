/*
 * Declares a scatter upgrade processor, identified by a type string, that runs asynchronously with
 * cancellation.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.ScatterUpgrade;

public interface ISlot336ScatterUpgradeProcessor
{
    string Type { get; }
    Task ProcessScatterUpgradesAsync(CancellationToken token);
}
