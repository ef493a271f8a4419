/*
 * Manages one sticky icon at a fixed reel cell, and provides a factory that builds such managers.
 * Construction registers the icon with the movement controller at Position, and Dispose removes
 * it. In between, TransitInAsync and TransitOutAsync play the in and out animations and finish
 * when the matching icon event fires. The factory supplies the shared engine, controllers and icon
 * ids, and creates a fresh icon on each call.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineTools;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Slot.Slot.Slot261.WalkingIcons;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot261.StickyIcons
{
    public class Slot261StickyIconController : IDisposable
    {
        private readonly IReelEngine _reelEngine;
        private readonly Slot261StickyIcon _icon;
        private readonly IIconMovementController _movementController;
        private readonly ReelEngineOverlappingIconsController _overlappingIconsController;
        /// <summary>
        /// Icon id written into the reel cell when the sticky icon appears.
        /// </summary>
        private readonly int _emptyIconId;
        /// <summary>
        /// Icon id of the overlapping entry added once the icon transits out.
        /// </summary>
        private readonly int _wildId;

        public Point Position { get; }

        public Slot261StickyIconController(
            IReelEngine reelEngine, 
            Slot261StickyIcon icon,
            IIconMovementController movementController,
            ReelEngineOverlappingIconsController overlappingIconsController,
            Point position, 
            int emptyIconId, 
            int wildId)
        {
            _reelEngine = reelEngine;
            _icon = icon;
            _movementController = movementController;
            _overlappingIconsController = overlappingIconsController;
            Position = position;
            _emptyIconId = emptyIconId;
            _wildId = wildId;

            // Registration happens here, so every controller holds an entry in the movement
            // controller until Dispose.
            _movementController.AddIcon(_icon, Position);
        }

        public Task TransitInAsync(CancellationToken token)
        {
            _icon.ToTransition();
            // The reel cell switches to the empty icon as soon as the animation starts, not when
            // it ends.
            _reelEngine.SetIconId(Position.X, Position.Y, _emptyIconId);

            // The task completes on the next TransitedIn. It is built from the subscribe and
            // unsubscribe delegates and tied to the token.
            return TaskHelpers.FromEvent(e =>
                {
                    _icon.TransitedIn += e;
                }, e =>
                {
                    _icon.TransitedIn -= e;
                }, token);
        }

        public void ToIdle()
        {
            _icon.ToIdle();
        }

        public async Task TransitOutAsync(CancellationToken token)
        {
            _icon.ToTransitionOut();
            await TaskHelpers.FromEvent(e =>
            {
                _icon.TransitedOut += e;
            }, e =>
            {
                _icon.TransitedOut -= e;
            }, token);
            
            // An overlapping icon with the wild id is recorded at this cell only after the out
            // animation finishes. If the wait throws, nothing is added.
            _overlappingIconsController.Add(new IconIndex(Position.X, Position.Y, _wildId,true));
        }

        public void Dispose()
        {
            // Removes only the movement-controller entry for Position. The reel cell and
            // overlapping entries are left as they are.
            _movementController.RemoveIcon(Position);
        }
    }

    /// <summary>
    /// Builds controllers that share one reel engine, movement controller and overlapping-icons
    /// controller. The ids are fixed at construction, with defaults used when the caller omits
    /// them.
    /// </summary>
    public class Slot261StickyIconControllerFactory
    {
        private readonly IReelEngine _reelEngine;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IIconMovementController _movementController;
        private readonly ReelEngineOverlappingIconsController _overlappingIconsController;
        private readonly int _emptyIconId;
        private readonly int _wildIconId;

        public Slot261StickyIconControllerFactory(
            IReelEngine reelEngine,
            ISlotUiControlFactory controlFactory,
            IIconMovementController movementController,
            ReelEngineOverlappingIconsController overlappingIconsController,
            int emptyIconId = 0,
            int wildIconId = 2)
        {
            _reelEngine = reelEngine;
            _controlFactory = controlFactory;
            _movementController = movementController;
            _overlappingIconsController = overlappingIconsController;
            _emptyIconId = emptyIconId;
            _wildIconId = wildIconId;
        }

        public async Task<Slot261StickyIconController> CreateAsync(Point position, CancellationToken token)
        {
            // Each call creates and initializes a new icon control before wrapping it, so the
            // controller's constructor registers that icon right away.
            var icon = await _controlFactory.CreateAndInitializeAsync<Slot261StickyIcon>(token);

            return new Slot261StickyIconController(_reelEngine, icon, _movementController,
                _overlappingIconsController, position, _emptyIconId, _wildIconId);
        }
    }
}
