/*
 * Declares the lifecycle of collectable frenzy icons: asynchronous init, replacing icons at new
 * indexes, collecting them, and synchronous cleanup.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Controller;

public interface ICollectableFrenzyIconsController
{
    Task InitAsync(CancellationToken token);
    Task ReplaceFrenzyIconsAsync(IList<int> newIconIndexes, CancellationToken token);
    Task CollectFrenzyIconsAsync(CancellationToken token);
    void CleanupFrenzyIcons();
}
