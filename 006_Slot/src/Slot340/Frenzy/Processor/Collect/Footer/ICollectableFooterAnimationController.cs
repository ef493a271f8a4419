/*
 * Declares the footer animation that awards one collectable frenzy icon, run asynchronously with
 * cancellation.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Controller.Icon;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Footer;

public interface ICollectableFooterAnimationController
{
    Task AwardIconAsync(
        CollectableFrenzyIconController icon,
        CancellationToken token);
}
