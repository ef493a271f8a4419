/*
 * Moves the iteration's fallen icons one after another through the icon movement controller.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.MovableIcons;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons.IterationProcessors
{
    /// <summary>Lets the iteration's icons fall to their new cells, in the order of its movements.</summary>
    public class Slot245MoveFallenIconsProcessor : ISlot245FallenIconsIterationProcessor
    {
        private readonly IIconMovementController _movementController;

        public Slot245MoveFallenIconsProcessor(IIconMovementController movementController)
        {
            _movementController = movementController;
        }

        public async Task ProcessAsync(Slot245FallenIconsItemModel iteration, CancellationToken token)
        {
            foreach (var movement in iteration.FallenIcons.MovedIcons)
            {
                // Checked before each move, so a cancelled token stops the remaining moves with
                // OperationCanceledException.
                token.ThrowIfCancellationRequested();
                // Each move is awaited before the next starts, so the icons fall in the order of
                // MovedIcons.
                await _movementController.MoveAsync(movement.Source, movement.Target, token);
            }
        }
    }
}
