/*
 * Stamps the iteration's win multiplier onto every icon removed in that iteration, looking each
 * one up by its grid point in the movement controller. The icon's own setter then refreshes the
 * total it shows. The work is synchronous, so the method returns a task that has already
 * completed.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.FallenIcons;
using TelmeRia.Shared.Slot.Components.MovableIcons;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons.IterationProcessors
{
    public class Slot245ApplyWinMultiplierProcessor : ISlot245FallenIconsIterationProcessor
    {
        private readonly IIconMovementController _movementController;

        public Slot245ApplyWinMultiplierProcessor(IIconMovementController movementController)
        {
            _movementController = movementController;
        }
        
        public Task ProcessAsync(Slot245FallenIconsItemModel iteration, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            if (iteration.FallenIcons.HasRemovedIcons)
            {
                // The cast throws if the icon at that point is not a Slot245 fallen icon.
                foreach (var iconIndex in iteration.FallenIcons.RemovedIcons)
                {
                    ((ISlot245FallenIcon)_movementController.GetIcon(iconIndex.AsPoint())).WinMultiplier = 
                        iteration.WinMultiplier;
                }
            }

            return Task.CompletedTask;
        }
    }
}
