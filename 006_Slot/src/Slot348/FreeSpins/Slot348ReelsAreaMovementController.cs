/*
 * Moves icons across the reel area during free spins and keeps the inherited position-to-icon map
 * `_icons` in step with what is shown. AddIcon places an icon only on a free cell. MoveAsync takes
 * the icon off its source cell, animates its node to the target's screen position, then records it
 * at the target.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.Core;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot348.FreeSpins
{
    class Slot348ReelsAreaMovementController : ReelsAreaIconMovementController
    {

        public Slot348ReelsAreaMovementController(IFramePulse framePulse, IReelEngine reelEngine, ISlotSceneProvider slotSceneProvider, 
            string containerName, int emptyIconId) : base(framePulse, reelEngine, slotSceneProvider, containerName, emptyIconId)
        {
            
        }
        public override void AddIcon(IMovableIcon icon, Point position)
        {
            // A duplicate position is ignored, so the icon already stored there keeps the cell and
            // the new icon is never positioned.
            if (IsExists(position))
            {
                return;
            }
            _icons.Add(position, icon);
            SetIconPosition(icon, position);
        }

        public override async Task MoveAsync(Point source, Point target, CancellationToken token)
        {
            // Cancellation is checked before any map change, so a cancelled move leaves the source
            // entry in place.
            if (token.IsCancellationRequested)
            {
                return;
            }
            var icon = GetIcon(source);
            // The source entry is removed before the animation starts, so during the move neither
            // cell maps to this icon.
            _icons.Remove(source);
            var position = GetIconPosition(target);
            await _framePulse.StartActionAsync(GetMoveAction(icon.Node, position), token);
            // If the target is already taken, the stored icon stays in the map, but this icon's
            // CurrentPosition is still set to the target.
            if (!_icons.ContainsKey(target))
            {
                _icons.Add(target, icon);
            }
            icon.CurrentPosition = target;
        }

    }
}
