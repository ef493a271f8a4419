/*
 * Draws, hides and removes the rectangular free-spin shapes that sit on the reels as sticky icons.
 * AddShape reads a shape's size from its corner points and builds a shape control. It gives the
 * control a bet, chosen by the super free spins condition, and a fake prize reel from the recover
 * config. It then places the control at the top-left point and plays its show animation. Hiding
 * runs each shape's hide animation on the frame pulse. RemoveShapes and ClearShapes only drop the
 * icons from the sticky icon controller.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Helpers;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Slot.Slot379.Configs;
using TelmeRia.Slot.Slot.Slot379.Model;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Shapes
{
    public class Slot379FreeSpinShapeController
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("Slot379FreeSpinsAwardsController");
        private readonly IStickyIconController _stickyIconController;
        private readonly IFramePulse _framePulse;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IIconMovementController _movementController;
        private readonly Slot379FreeSpinsRecoverConfig _freeSpinsRecoverConfig;
        private readonly GameFeatureManager _betManager;
        private readonly IResponseProvider<Slot379MaasSpinModel> _responseProvider;
        /// <summary>
        /// Resolved once in the constructor and checked on every AddShape to choose which bet value
        /// a shape shows.
        /// </summary>
        private ICondition _isSuperFreeSpins;

        public Slot379FreeSpinShapeController(
            IStickyIconController stickyIconController,
            IFramePulse framePulse,
            ISlotUiControlFactory controlFactory,
            IIconMovementController movementController,
            Slot379FreeSpinsRecoverConfig freeSpinsRecoverConfig,
            GameFeatureManager betManager,
            IConditionProvider conditionProvider,
            IResponseProvider<Slot379MaasSpinModel> responseProvider
            )
        {
            _stickyIconController = stickyIconController;
            _framePulse = framePulse;
            _controlFactory = controlFactory;
            _movementController = movementController;
            _freeSpinsRecoverConfig = freeSpinsRecoverConfig;
            _betManager = betManager;
            _responseProvider = responseProvider;
            _isSuperFreeSpins = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpins");
        }

        /// <summary>
        /// Expects the points ordered so that the first is the top-left corner and the last is the
        /// bottom-right corner. Returns without drawing if a sticky icon already occupies the
        /// top-left point, or if the factory yields no control.
        /// </summary>
        public async Task AddShape(List<Point> iconCoordinates, CancellationToken token)
        {
            Point topLeftCorner = iconCoordinates.FirstOrDefault();
            Point bottomRightCorner = iconCoordinates.Last();

            if (_stickyIconController.IsExists(topLeftCorner))
            {
                return;
            }

            // Size spans are inclusive. Corners (1,2) and (2,4) give 2 along X and 3 along Y.
            var fsShape = await _controlFactory.CreateAndInitializeAsync<Slot379FsShapeUiControl>(token, bottomRightCorner.X - topLeftCorner.X + 1, bottomRightCorner.Y - topLeftCorner.Y + 1);
            if (fsShape == null)
            {
                return;
            }

            // The X span is stored as Height and the Y span as Width. With the corners above,
            // Height is 2 and Width is 3.
            fsShape.Dimension.Height = (bottomRightCorner.X - topLeftCorner.X) + 1;
            fsShape.Dimension.Width = (bottomRightCorner.Y - topLeftCorner.Y) + 1;
            fsShape.Bet = _isSuperFreeSpins.IsSatisfied() ? _responseProvider.Current.SuperFreeSpinsInfo.Bet : _betManager.TotalFeatureValue;
            // Picks the first configured fake reel whose shape name matches this dimension. If
            // none matches, List.Find yields null.
            fsShape.ShapeFakeReels = _freeSpinsRecoverConfig.PrizeWheelFakeReels.Find(fakeReel => fakeReel.Shape == fsShape.Dimension.GetShapeDimensionName());
            fsShape.SetPrizeFakeReel();
            // The control is registered before its show animation runs, so a later call for the
            // same top-left point finds it and returns early.
            _movementController.AddIcon(fsShape, new Point(topLeftCorner.X, topLeftCorner.Y));
            await _framePulse.StartActionAsync(fsShape.ShowShape(), token);
        }

        /// <summary>
        /// Returns one result per shape whose hide animation was started. If looking up a shape
        /// throws, the error is logged and the remaining points are skipped. Animations already
        /// started are still awaited.
        /// </summary>
        public Task<bool[]> HideShapesAsync(List<Point> points, CancellationToken token)
        {
            var actions = new List<Task<bool>>();
            try
            {
                points.ForEach(point =>
                {
                    var spinShape = _stickyIconController.GetIcon<Slot379FsShapeUiControl>(point);
                    actions.Add(_framePulse.StartActionAsync(spinShape.HideShape(), token));
                });
            }
            catch (System.Exception exception)
            {
                Log.Error("Couldn't hide shape at" + points.FirstOrDefault().ToString() + exception.Message, exception);
            }
            return Task.WhenAll(actions).WithCancellation(token);
        }

        /// <summary>
        /// Removes the icons at once, without the hide animation. Call HideShapesAsync first if the
        /// shapes should animate out.
        /// </summary>
        public void RemoveShapes(List<Point> points)
        {
            points.ForEach(point => _stickyIconController.RemoveIcon(point));
        }

        public void ClearShapes()
        {
            _stickyIconController.RemoveIcons();
        }
    }
}
