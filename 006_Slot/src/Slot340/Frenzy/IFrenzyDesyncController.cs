/*
 * Declares an asynchronous, cancellable check of the frenzy desync status.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy;

public interface IFrenzyDesyncController
{
    Task CheckDesyncStatusAsync(CancellationToken token);
}
