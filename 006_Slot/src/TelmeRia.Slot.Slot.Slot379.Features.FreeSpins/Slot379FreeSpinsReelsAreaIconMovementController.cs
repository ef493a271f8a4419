/*
 * Icon movement controller for the free spins reels area. It takes icon positions from an injected
 * position provider and tracks icons by grid point in the inherited _icons map.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins
{
    public class Slot379FreeSpinsReelsAreaIconMovementController : ReelsAreaIconMovementController
    {
        private readonly ISlot379ReelsAreaIconMovementPositionProvider _positionProvider;

        public Slot379FreeSpinsReelsAreaIconMovementController(IFramePulse framePulse, 
            IReelEngine reelEngine, 
            ISlotSceneProvider slotSceneProvider, 
            string containerName, 
            int emptyIconId, 
            ISlot379ReelsAreaIconMovementPositionProvider positionProvider) 
            : base(framePulse, reelEngine, slotSceneProvider, containerName, emptyIconId)
        {
            _positionProvider = positionProvider;
        }

        protected override Vector2D GetIconPosition(Point iconIndex)
        {
            return _positionProvider.GetIconPosition(iconIndex);
        }

        public override async Task MoveAsync(Point source, Point target, CancellationToken token)
        {
            if (token.IsCancellationRequested)
                return;

            var icon = GetIcon(source);
            // The source entry is removed before the animation, so that point is free while the
            // icon travels.
            _icons.Remove(source);

            var targetPosition = GetIconPosition(target);
            await _framePulse.StartActionAsync(GetMoveAction(icon.Node, targetPosition), token);
            // If another icon already holds the target, the moved icon is not registered there,
            // but its CurrentPosition still becomes the target.
            if (_icons.ContainsKey(target) == false)
            {
                _icons.Add(target, icon);
            }

            icon.CurrentPosition = target;
        }

        public override void AddIcon(IMovableIcon icon, Point position)
        {
            // When IsExists reports the point, the call does nothing and the existing icon stays.
            if (IsExists(position))
                return;
            _icons.Add(position, icon);
            SetIconPosition(icon, position);
        }
    }
}
