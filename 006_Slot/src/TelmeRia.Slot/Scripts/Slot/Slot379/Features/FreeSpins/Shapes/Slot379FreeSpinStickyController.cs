/*
 * Keeps the free-spins board's sticky scatter icons and shape overlays in step with the shape list
 * in each spin response. FormShape has GetReshapeElements compare the current ShapesPositions with
 * the previous set, which comes from the previous spin response or else the start-game response.
 * That comparison yields four lists: shapes to remove, cells that newly became sticky, cells no
 * longer in any shape, and new shapes to draw. FormShape then sticks icons on the new cells and
 * animates them while old shapes are hidden. After that it removes the old shapes, and finally
 * re-enables freed cells while drawing new shapes. AddSuperFreeSpinsShapes skips the comparison,
 * clears every sticky icon and sticks a fresh set of positions.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Dto;
using TelmeRia.Slot.Slot.Slot379.Model;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Shapes
{
    public class Slot379FreeSpinStickyController
    {
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly Slot379StickyIconsProvider _slot379StickyIconsProvider;
        private readonly IResponseProvider<Slot379MaasSpinModel> _spinResponseProvider;
        private readonly IFramePulse _framePulse;
        private readonly IStickyIconController _stickyIconController;
        private readonly Slot379FreeSpinShapeController _freeSpinShapeController;
        private readonly IResponseProvider<Slot379MaasStartGameModel> _startGameResponseProvider;
        private const int FirtShapeCoordinates = 0;
        /// <summary>
        /// Character indices read from a shape's first position string in
        /// GetShapeCoordinatesToRemove to get its reel and line digits.
        /// </summary>
        private const int ReelCoordinatePosition = 2;
        private const int LineCoordinatePosition = 4;
        /// <summary>
        /// Both conditions are looked up by name in the constructor. When either is satisfied,
        /// GetReshapeElements ignores previous shapes.
        /// </summary>
        private readonly ICondition _isFreeSpinsStart;
        private readonly ICondition _isSuperFreeSpinsStart;

        public Slot379FreeSpinStickyController(
            ISlotStateProvider slotStateProvider,
            Slot379StickyIconsProvider slot379StickyIconsProvider,
            IResponseProvider<Slot379MaasSpinModel> spinResponseProvider,
            IStickyIconController stickyIconController,
            IFramePulse framePulse,
            Slot379FreeSpinShapeController freeSpinShapeController,
            IResponseProvider<Slot379MaasStartGameModel> startGameResponseProvider,
            IConditionProvider conditionProvider
        )
        {
            _slotStateProvider = slotStateProvider;
            _slot379StickyIconsProvider = slot379StickyIconsProvider;
            _spinResponseProvider = spinResponseProvider;
            _stickyIconController = stickyIconController;
            _framePulse = framePulse;
            _freeSpinShapeController = freeSpinShapeController;
            _startGameResponseProvider = startGameResponseProvider;
            _isFreeSpinsStart = conditionProvider.GetCondition<ICondition>("IsFreeSpinsStartFunc");
            _isSuperFreeSpinsStart = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsStart");
        }


        /// <summary>
        /// Does nothing outside free spins or when the current spin carries no ShapesPositions. The
        /// order of steps matters: icons must be stuck before AnimateScatsBeforeShapeAsync looks
        /// them up, and old shapes are removed only after their hide animation has finished.
        /// </summary>
        public async Task FormShape(CancellationToken token)
        {
            var removeObjectTasks = new List<Task>();
            var addObjectTasks = new List<Task>();

            if (_slotStateProvider.IsFreespins && _spinResponseProvider.Current.ShapesPositions != null)
            {
                var reshapeBigScatModel = GetReshapeElements(_spinResponseProvider.Current.ShapesPositions);

                await AddScatStickyIconsAsync(reshapeBigScatModel.NewStickyIcons, token);

                // New cells are passed with -1 here and freed cells with 1 further down; what
                // those values mean is up to the provider.
                await _slot379StickyIconsProvider.SetScatIconsAsync(reshapeBigScatModel.NewStickyIcons, -1, token);

                removeObjectTasks.Add(AnimateScatsBeforeShapeAsync(reshapeBigScatModel.NewStickyIcons, token));

                removeObjectTasks.Add(_freeSpinShapeController.HideShapesAsync(reshapeBigScatModel.ShapeToRemoveCoordinates, token));

                await Task.WhenAll(removeObjectTasks).WithCancellation(token);

                // Runs only after both the scatter transition and the hide animation have
                // completed, so shapes are not dropped while still on screen.
                _freeSpinShapeController.RemoveShapes(reshapeBigScatModel.ShapeToRemoveCoordinates);
                
                addObjectTasks.Add(_slot379StickyIconsProvider.SetScatIconsAsync(reshapeBigScatModel.IconsToReEnable, 1, token));

                reshapeBigScatModel.ShapesToDraw.ForEach(shape => addObjectTasks.Add(_freeSpinShapeController.AddShape(shape, token)));

                // Unlike the earlier waits, this one is not wrapped with WithCancellation;
                // cancellation reaches these tasks only through the token each was given.
                await Task.WhenAll(addObjectTasks);
            }
        }

        /// <summary>
        /// Compares shapes by Name and cells by their position strings. Example: previous A{p1,p2}
        /// and current A{p1,p2}, B{p3} give nothing to remove, B to draw, p3 as a new sticky icon
        /// and nothing to re-enable. If the current list were only B{p3}, A's anchor point would be
        /// removed and p1, p2 re-enabled.
        /// </summary>
        private Slot379ReshapeBigScatModel GetReshapeElements(List<ShapePositions> shapePositionsList)
        {
            var reshapeBigScatModel = new Slot379ReshapeBigScatModel
            {
                ShapeToRemoveCoordinates = new List<Point>(),
                NewStickyIcons = new List<Point>(),
                IconsToReEnable = new List<Point>(),
                ShapesToDraw = new List<List<Point>>()
            };

            var previousShapePositions = new List<ShapePositions>();

            // Previous shapes are ignored at the start of free spins or super free spins, and
            // right after a spin that ended a super free spins round. In those cases every current
            // shape is drawn fresh, every current cell is new, and nothing is removed. With no
            // previous response the null-coalescing treats the round-end flag as false.
            if (!(_spinResponseProvider.Previous?.SuperFreeSpinsInfo?.LastSpinInCurrentRound ?? false)
                && !_isSuperFreeSpinsStart.IsSatisfied()
                && !_isFreeSpinsStart.IsSatisfied())
            {
                previousShapePositions = GetPreviousPositions();
            }

            var previousPositionNames = previousShapePositions.Select(position => position.Name).ToList();

            var currentPositions = shapePositionsList.SelectMany(pos => pos.Positions).ToList();

            var previousPositions = previousShapePositions.SelectMany(pos => pos.Positions).ToList();

            reshapeBigScatModel.ShapeToRemoveCoordinates = GetShapeCoordinatesToRemove(shapePositionsList, previousShapePositions);

            reshapeBigScatModel.ShapesToDraw = shapePositionsList
                .Where(position => !previousPositionNames.Contains(position.Name))
                .Select(shape => _slot379StickyIconsProvider.ConvertToPointCoordinates(shape.Positions))
                .ToList();

            // Except works as a set difference, so a cell listed twice collapses to one entry.
            reshapeBigScatModel.NewStickyIcons = _slot379StickyIconsProvider.ConvertToPointCoordinates(currentPositions.Except(previousPositions).ToList());

            reshapeBigScatModel.IconsToReEnable = _slot379StickyIconsProvider.ConvertToPointCoordinates(previousPositions.Except(currentPositions).ToList());

            return reshapeBigScatModel;
        }

        /// <summary>
        /// Cells that already hold a sticky icon are skipped. Each new icon's kind comes from the
        /// provider for that cell and is passed to StickAsync as its string form.
        /// </summary>
        private Task AddScatStickyIconsAsync(IEnumerable<Point> scatCoordinates, CancellationToken token)
        {
            var entities = new List<Task<Slot379StickyIconUiControl>>();

            foreach (var point in scatCoordinates)
            {
                if (!_stickyIconController.IsExists(point))
                {
                    var icon = _slot379StickyIconsProvider.GetStickyIcon(point.X, point.Y);

                    entities.Add(
                        _stickyIconController.StickAsync<Slot379StickyIconUiControl>(
                            icon.ToString(), 
                            point, 
                            token)
                        );
                }
            }

            return Task.WhenAll(entities).WithCancellation(token);
        }

        /// <summary>
        /// Every existing sticky icon is removed first, including ones at positions not in the new
        /// list.
        /// </summary>
        public Task AddSuperFreeSpinsShapes(List<string> positions, CancellationToken token)
        {
            var stickyPositions = _slot379StickyIconsProvider.ConvertToPointCoordinates(positions);
            _stickyIconController.RemoveIcons();
            return AddScatStickyIconsAsync(stickyPositions, token);
        }

        /// <summary>
        /// Each cell must already hold a sticky icon, which FormShape ensures by sticking them
        /// first. ToList resolves all icon lookups before any transition action starts.
        /// </summary>
        private Task AnimateScatsBeforeShapeAsync(IEnumerable<Point> scatCoordinates, CancellationToken token)
        {
            return Task.WhenAll(scatCoordinates
                .Select(point => _stickyIconController.GetIcon<Slot379StickyIconUiControl>(point))
                .ToList()
                .Select(stickyScatIcon => 
                    _framePulse.StartActionAsync(stickyScatIcon.TransitionToShape(), token)))
                .WithCancellation(token);
        }

        /// <summary>
        /// Prefers the previous spin's shapes and falls back to the start-game response. The result
        /// is an empty list when neither has any.
        /// </summary>
        private List<ShapePositions> GetPreviousPositions()
        {
            var previousShapePositions = new List<ShapePositions>();

            if (_spinResponseProvider.Previous != null && _spinResponseProvider.Previous.ShapesPositions != null)
            {
                previousShapePositions = _spinResponseProvider.Previous.ShapesPositions;
            }
            else if (_startGameResponseProvider.Current.ShapesPositions != null)
            {
                previousShapePositions = _startGameResponseProvider.Current.ShapesPositions;
            }

            return previousShapePositions;
        }

        /// <summary>
        /// Yields one point per previous shape whose name no longer appears, taken from that
        /// shape's first position only. Each coordinate is a single character, so it is limited to
        /// 0–9. Example: a first position with '3' at index 2 and '1' at index 4 gives Point(3, 1).
        /// </summary>
        private List<Point> GetShapeCoordinatesToRemove(IEnumerable<ShapePositions> shapePositionsList, IEnumerable<ShapePositions> previousShapePositions)
        {
            var currentPositionNames = shapePositionsList.Select(position => position.Name).ToList();

            return previousShapePositions.Where(prevPosition => !currentPositionNames.Contains(prevPosition.Name))
                .Select(shape =>
                {
                    var reelCoordinatesPosition = int.Parse(shape.Positions.First()[ReelCoordinatePosition].ToString());
                    var lineCoordinatesPosition = int.Parse(shape.Positions.First()[LineCoordinatePosition].ToString());
                    return new Point(reelCoordinatesPosition, lineCoordinatesPosition);
                })
                .ToList();
        }
    }
}
