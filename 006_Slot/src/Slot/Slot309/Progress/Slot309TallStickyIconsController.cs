/*
 * Turns the collected progress positions into tall sticky icons and plays animations on them.
 * Creating the icons is delegated to the walking-icons controller. Animation and removal go
 * through the movement controller's icon positions, so icons must already exist there before
 * RunAnimationAsync finds anything.
 */
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Slot.Slot.Slot261.WalkingIcons;
using Monosyne.Ext;
using Slots.Common.Helpers;
using Slots.Common.Utils;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot309.Progress
{
    public class Slot309TallStickyIconsController
    {
        private readonly Slot261WalkingIconsController _walkingIconsController;
        private readonly IIconMovementController _movementController;

        public Slot309TallStickyIconsController(
            Slot261WalkingIconsController walkingIconsController,
            IIconMovementController movementController)
        {
            _walkingIconsController = walkingIconsController;
            _movementController = movementController;
        }

        public Task CreateStickyTallIconsAsync(CancellationToken token)
        {
           return _walkingIconsController.CreateIconsAsync(token).WithCancellation(token);
        }

        public Task RunAnimationAsync(string animName, CancellationToken token)
        {
            // The event goes to the first child of each icon's node, so every icon node must have
            // at least one child.
            var items = _movementController.ExistingPositions.Select(p => _movementController.GetIcon(p).Node.Children.First()).ToList();
            var tasks = items
                .Select(i => i.PostStateMachineEventAsync(animName, token)).ToList();

            // When there are no icons, this returns a completed task instead of awaiting an empty
            // WhenAny.
            if (tasks.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }

            // The returned task finishes as soon as any single icon's animation ends, not when all
            // of them end.
            return Task.WhenAny(tasks).WithCancellation(token);
        }

        public void DisposeObjects()
        {
            _movementController.RemoveIcons();
        }
    }
}
