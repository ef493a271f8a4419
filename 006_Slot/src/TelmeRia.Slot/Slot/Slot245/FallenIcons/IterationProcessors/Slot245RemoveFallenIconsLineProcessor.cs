/*
 * Removes the iteration's removed icons from the movement controller in one synchronous pass.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.MovableIcons;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons.IterationProcessors
{
    /// <summary>Takes away the iteration's removed icons (the collected line).</summary>
    public class Slot245RemoveFallenIconsLineProcessor : ISlot245FallenIconsIterationProcessor
    {
        private readonly IIconMovementController _movementController;

        public Slot245RemoveFallenIconsLineProcessor(IIconMovementController movementController)
        {
            _movementController = movementController;
        }

        public Task ProcessAsync(Slot245FallenIconsItemModel iteration, CancellationToken token)
        {
            // Cancellation is checked once before any removal, so a cancelled iteration removes
            // nothing.
            token.ThrowIfCancellationRequested();
            foreach (var icon in iteration.FallenIcons.RemovedIcons)
            {
                // Each removed icon's index becomes a point that names its cell, and the returned
                // task is already complete.
                _movementController.RemoveIcon(icon.AsPoint());
            }

            return Task.CompletedTask;
        }
    }
}
