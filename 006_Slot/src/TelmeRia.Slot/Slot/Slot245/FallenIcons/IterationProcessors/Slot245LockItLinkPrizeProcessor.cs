/*
 * Plays the lock it link stage of a fallen icons iteration through the lock it link controller,
 * unless the iteration carries the empty model.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot245.LockItLink;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons.IterationProcessors
{
    /// <summary>Plays the lock it link jackpot of an iteration that won one.</summary>
    public class Slot245LockItLinkPrizeProcessor : ISlot245FallenIconsIterationProcessor
    {
        private readonly Slot245LockItLinkController _lockItLinkController;

        public Slot245LockItLinkPrizeProcessor(Slot245LockItLinkController lockItLinkController)
        {
            _lockItLinkController = lockItLinkController;
        }

        public Task ProcessAsync(Slot245FallenIconsItemModel iteration, CancellationToken token)
        {
            // An iteration whose model equals the empty one has no lock it link win, so the step
            // completes at once without calling the controller.
            if (iteration.LockItLink == Slot245LockItLinkModel.Empty)
            {
                return Task.CompletedTask;
            }

            return _lockItLinkController.ProcessAsync(iteration.LockItLink, token);
        }
    }
}
