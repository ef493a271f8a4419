/*
 * Moves one icon inside the reels area from a source cell to a target cell with a frame-driven
 * animation. It keeps the base class's cell-to-icon map and the icon's CurrentPosition in step
 * with the move.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene;

namespace TelmeRia.Slot.Slot.Slot261
{
    public class Slot261ReelsAreaMovementController : ReelsAreaIconMovementController
    {
        public Slot261ReelsAreaMovementController(IFramePulse framePulse, IReelEngine reelEngine, ISlotSceneProvider slotSceneProvider, string containerName,
                                                  int emptyIconId)
            : base(framePulse, reelEngine, slotSceneProvider, containerName, emptyIconId)
        { }

        public override async Task MoveAsync(Point source, Point target, CancellationToken token)
        {
            if (token.IsCancellationRequested)
            {
                return;
            }

            var icon = GetIcon(source);
            // If the token is cancelled during the move, the registration disposes the icon. When
            // the move ends, the using block removes the registration.
            using (token.Register(() => icon.Dispose()))
            {
                // The source entry is removed before the animation starts, so while the icon moves
                // it sits in neither cell of the map.
                _icons.Remove(source);

                var position = GetIconPosition(target);
                await _framePulse.StartActionAsync(GetMoveAction(icon.Node, position), token);

                // The map and CurrentPosition are updated only after the animation has returned.
                _icons.Add(target, icon);
                icon.CurrentPosition = target;
            }
        }
    }
}
