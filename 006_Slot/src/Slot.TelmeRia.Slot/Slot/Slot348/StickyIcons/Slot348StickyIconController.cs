/*
 * Ties one sticky icon to a fixed reel cell and keeps the reel engine, the icon movement
 * controller and the fake-reel presenter in step for that cell. The constructor registers the icon
 * with the movement controller, and Dispose removes it again by position. Animation calls go to
 * the icon or to the framed fake-reel controller. ReplaceIcons and TransitToIdle write icon ids
 * into the reel engine at the cell.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot348.CashIcons;
using TelmeRia.Slot.Slot.Slot348.Progress;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineTools;
using Monosyne;
using Monosyne.Ext;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot348.StickyIcons
{
    public class Slot348StickyIconController : IDisposable
    {
        private readonly IReelEngine _reelEngine;
        private readonly Slot348StickyIcon _icon;
        private readonly ISlot348IconsConfig _iconsConfig;
        private readonly IIconMovementController _movementController;
        private readonly Slot348FramedFakeReelsController _framedFakeReelsController;
        private readonly ReelEngineOverlappingIconsController _overlappingIconsController;
        private readonly IFramePulse _framePulse;
        /// <summary>
        /// Icon id written into the cell when the sticky icon goes back to idle.
        /// </summary>
        private readonly int _emptyIconId;

        public bool Visible
        {
            get => _icon.Visible;
            set => _icon.Visible = value;
        }
        /// <summary>
        /// Position.X is the reel index and Position.Y is the line index. Dispose removes the icon
        /// by Position as it is then, so reassigning Position after construction changes the
        /// removal key.
        /// </summary>
        public Point Position { get; set; }

        public Slot348StickyIconController(IReelEngine reelEngine,
            Slot348StickyIcon icon,
            IIconMovementController movementController,
            Slot348FramedFakeReelsController framedFakeReelsController,
            Point position,
            ReelEngineOverlappingIconsController overlappingIconsController,
            ISlot348IconsConfig iconsConfig,
            int emptyIconId
            )
        {
            _reelEngine = reelEngine;
            _icon = icon;
            _movementController = movementController;
            Position = position;
            _emptyIconId = emptyIconId;
            _iconsConfig = iconsConfig;
            _overlappingIconsController = overlappingIconsController;
            _framedFakeReelsController = framedFakeReelsController;

            _movementController.AddIcon(_icon, Position);
        }

        public void TransitToIdle()
        {
            _icon.ToIdle();
            // Blanks the reel cell under the icon so the engine shows no symbol there while the
            // icon idles.
            _reelEngine.ForceSetIconId(Position.X, Position.Y, _emptyIconId);
        }

        public Task ToSpinTransitionAsync(CancellationToken token)
        {
            // Limits the spin animation to 3000 ms, on top of any cancellation from the caller's
            // token.
            var linked = CancellationTokenSource.CreateLinkedTokenSource(token);
            linked.CancelAfter(3000);
            // The fake reels are prepared before the spin event is posted, so the animation starts
            // on prepared content.
            _framedFakeReelsController.PrepareFakeReels(_icon);
            var task = _icon.ToSpinTransitionAsync(linked.Token);
            // The linked source is disposed once the animation task completes in any way. The
            // original task is returned, so callers still see its cancellation or fault.
            task.ContinueWith(_ => linked.Dispose(), CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
            return task;
        }

        public Task RevealPrizeAsync(CancellationToken token) => _framedFakeReelsController.RevealResultAsync(_icon, token);

        public void ReplaceIcons(int replacingIconId)
        {
            ReplaceIcons(Position.X, Position.Y, replacingIconId);
        }

        public void ReplaceIcons(int reelIndex, int lineIndex, int replacingIconId)
        {
            // A cell already showing the high icon keeps it in the reel engine. An
            // overlapping-icon entry for the replacement is still added below in both cases.
            if (_reelEngine.GetStopedIconIndex(reelIndex, lineIndex) != _iconsConfig.HighIconId)
            {
                _reelEngine.ForceSetIconId(reelIndex, lineIndex, replacingIconId);
            }

            _overlappingIconsController.Add(new IconIndex(reelIndex, lineIndex, replacingIconId, true));
        }

        public void Dispose()
        {
            _movementController.RemoveIcon(Position);
        }

        public void ToIdle() => _icon.ToIdle();
    }
}
