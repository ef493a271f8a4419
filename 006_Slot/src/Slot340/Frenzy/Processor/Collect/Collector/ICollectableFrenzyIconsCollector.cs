/*
 * Declares an asynchronous attempt to collect rewards from the given collectable frenzy icon
 * controllers, keyed by integer, with cancellation.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Controller.Icon;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Collector;

public interface ICollectableFrenzyIconsCollector
{
    Task TryCollectRewardsAsync(IDictionary<int, CollectableFrenzyIconController> frenzyIcons,
        CancellationToken token);
}
