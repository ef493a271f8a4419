/*
 * Places and moves a single walking anticipator frame over the empty cells of the current spin
 * response. CreateIconsAsync sticks an anticipator at a random empty cell, or at
 * AlwaysEmptyPosition when no cell is empty, and gives it the super free spin state when exactly
 * one empty cell remains. MoveIconsAsync sends the first movable icon to the extra free spins reel
 * position. MoveIconsOnSpinStopAsync does the same, but picks a new random empty cell when the
 * icon already sits on that target inside a shape. Empty cells are recounted on every call, and
 * both move methods do nothing when none are left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Slot.Slot.Slot355.Configs;
using TelmeRia.Slot.Slot.Slot379.Configs;
using TelmeRia.Slot.Slot.Slot379.Features.Anticipator;
using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Shapes;
using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.WalkingFrame.StickyIcon;
using TelmeRia.Slot.Slot.Slot379.Model;
using Monosyne;
using Monosyne.Ext;
using XLog;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.WalkingFrame
{
    public class Slot379WalkingIconsController : ISlot379WalkingIconsController, IWalkingIconsController
    {
        private readonly Slot379StickyIconsProvider _iconsDataProvider;
        private readonly IIconMovementController _movementController;
        private readonly IStickyIconController _stickyIconController;
        private readonly Slot379IconsConfig _iconsConfig;
        private readonly ISlot355ParamsConfig _paramsConfig;

        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IResponseProvider<Slot379MaasSpinModel> _slotResponseProvider;
        private readonly Slot379StickyIconsProvider _stickyIconsProvider;
        private readonly Slot379WalkingIconAnimationController _walkingFrameAnimationController;
        private readonly Slot379AnticipationConfig _anticipationConfig;

        /// <summary>
        /// Both conditions are fetched by name in the constructor. ProcessFrameAsync uses them to
        /// decide whether to place a frame when no cell is empty and whether to show the super
        /// state.
        /// </summary>
        private readonly IResponseCondition<SpinResponse> _isStartFreeSpin;
        private readonly ICondition _isStartSuperFs;

        private static readonly Logger Log = LogManager.Default.GetLogger("Slot261WalkingIconsController");
        /// <summary>
        /// Per-instance generator, used only to pick among the empty cells.
        /// </summary>
        private readonly Random _random = new Random();

        public Slot379WalkingIconsController(
            Slot379StickyIconsProvider iconsDataProvider,
            IIconMovementController movementController,
            IStickyIconController stickyIconController,
            Slot379IconsConfig iconsConfig,
            IResponseProvider<SpinResponse> responseProvider,
            ISlot355ParamsConfig paramsConfig,
            IResponseProvider<Slot379MaasSpinModel> slotResponseProvider,
            Slot379StickyIconsProvider stickyIconsProvider,
            IConditionProvider conditionProvider,
            Slot379WalkingIconAnimationController walkingFrameAnimationController,
            Slot379AnticipationConfig anticipationConfig)
        {
            _iconsDataProvider = iconsDataProvider;
            _movementController = movementController;
            _stickyIconController = stickyIconController;
            _iconsConfig = iconsConfig;
            _responseProvider = responseProvider;
            _paramsConfig = paramsConfig;
            _slotResponseProvider = slotResponseProvider;
            _stickyIconsProvider = stickyIconsProvider;
            _walkingFrameAnimationController = walkingFrameAnimationController;
            _anticipationConfig = anticipationConfig;
            _isStartFreeSpin = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsFreeSpinsStart");
            _isStartSuperFs = conditionProvider.GetCondition<ICondition>("IsEndSuperFreeSpinsCurrentRoundWalkingIcons");
        }

        public Task CreateIconsAsync(CancellationToken token)
        {
            // The position is chosen before any check in ProcessFrameAsync runs, so the fallback
            // AlwaysEmptyPosition is used when the board has no empty cells.
            return ProcessFrameAsync(GetRandomEmptyPosition(), token);
        }


        public Task MoveIconsAsync(CancellationToken token)
        {
            var emptyIconsCount = GetViewReelsEmptyIcons().Count;

            if (emptyIconsCount == 0)
            {
                return Task.CompletedTask;
            }

            return MoveFrameAsync(token);
        }

        public Task MoveIconsOnSpinStopAsync(CancellationToken token)
        {
            var emptyIconsCount = GetViewReelsEmptyIcons().Count;

            if (emptyIconsCount == 0)
            {
                return Task.CompletedTask;
            }

            return MoveFrameOnSpinStopAsync(token);
        }

        public void RemoveIcons()
        {
            _movementController.RemoveIcons();
            _stickyIconController.RemoveIcons();
        }

        private async Task ProcessFrameAsync(IconIndex icon, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            var emptyIconsCount = GetViewReelsEmptyIcons().Count;

            // With no empty cells the frame is still placed while free spins are starting or
            // _isStartSuperFs holds; otherwise there is nothing to anticipate.
            if (emptyIconsCount == 0 && !_isStartFreeSpin.IsSatisfied(_responseProvider.Current, _responseProvider.Previous) && !_isStartSuperFs.IsSatisfied())
            {
                return;
            }

            var iconPos = new Point(icon.Reel, icon.Line);

            // An existing sticky icon at this cell is left as it is, so a second anticipator is
            // not stacked on top.
            if (_stickyIconController.IsExists(iconPos))
            {
                return;
            }
            
            try
            {
                var anticipator = await _stickyIconController.StickAsync<Slot379StickyAnticipatorUiControl>(icon.ToString(), iconPos, token);
                
                // Only when exactly one empty cell remains and _isStartSuperFs is not satisfied
                // does the anticipator get the super free spin state and the anticipation sound.
                // Every other case, for example two empty cells, gets the free spin state.
                if (emptyIconsCount == 1 && !_isStartSuperFs.IsSatisfied())
                {
                    _walkingFrameAnimationController.PlaySuperFreeSpinAnticipation(anticipator);
                    return;
                }
                
                anticipator.ShowFreeSpinModeState();
            }
            catch (Exception)
            {
                // ignored
            }
        }

        private async Task MoveFrameAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            // The target is read before the existence check, and the first entry of
            // ExistingPositions is the icon that moves.
            var lastReelPosition = _iconsDataProvider.GetExtraFreeSpinsReel();
            
            if (!_movementController.ExistingPositions.Any())
            {
                return;
            }
            
            var iconPosition = _movementController.ExistingPositions[0];

            await _movementController.MoveAsync(iconPosition, lastReelPosition, token);
        }

        private async Task MoveFrameOnSpinStopAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            // Flattens the positions of every shape into points. The list stays null when the
            // response has no ShapesPositions, which skips the redirect below.
            var existedShapePositions = _slotResponseProvider.Current.ShapesPositions?
                .SelectMany(shape => _stickyIconsProvider.ConvertToPointCoordinates(shape.Positions))
                .ToList();
            var lastReelPosition = _iconsDataProvider.GetExtraFreeSpinsReel();

            if (!_movementController.ExistingPositions.Any())
            {
                return;
            }
            
            var iconPosition = _movementController.ExistingPositions[0];
            
            // Redirects only when the icon already sits on the target and that cell belongs to a
            // shape. For example, an icon at (2,1) with target (2,1) inside a shape goes to a
            // random empty cell, while target (3,1) moves it normally.
            if (existedShapePositions != null && existedShapePositions.Contains(iconPosition) && iconPosition.Equals(lastReelPosition))
            {
                var newPosition = GetRandomEmptyPosition();
                lastReelPosition = new Point(newPosition.Reel, newPosition.Line);
            }

            await _movementController.MoveAsync(iconPosition, lastReelPosition, token);
        }

        private IconIndex GetRandomEmptyPosition()
        {
            var viewReelsEmptyIcons = GetViewReelsEmptyIcons();

            // The upper bound of Random.Next is exclusive, so any index from 0 to Count-1 can be
            // picked.
            return !viewReelsEmptyIcons.IsNullOrEmpty() ? viewReelsEmptyIcons[_random.Next(0, viewReelsEmptyIcons.Count)]
                : new IconIndex(_anticipationConfig.AlwaysEmptyPosition.X, _anticipationConfig.AlwaysEmptyPosition.Y);
        }

        private List<IconIndex> GetViewReelsEmptyIcons()
        {
            // Scans the current response of the SpinResponse provider, not the Slot379 model
            // provider, for EmptyIcon cells.
            return _responseProvider.Current.FindIcons(_iconsConfig.EmptyIcon).ToList();
        }
    }
}
