/*
 * Rebuilds the free-spins board when a game resumes, using the start-game response. Shape
 * positions from that response are converted to grid points. All their points are marked as sticky
 * scatter icons in one call, and each shape is drawn through the shape controller. Every resulting
 * task is awaited together.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot379.Model;
using Monosyne;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Shapes
{
    public class Slot379FreeSpinRecoveryController
    {
        private readonly IResponseProvider<Slot379MaasStartGameModel> _startGameResponseProvider;
        private readonly Slot379FreeSpinShapeController _freeSpinShapeController;
        private readonly Slot379StickyIconsProvider _stickyIconsProvider;

        public Slot379FreeSpinRecoveryController(
            IResponseProvider<Slot379MaasStartGameModel> startGameResponseProvider,
            Slot379FreeSpinShapeController freeSpinShapeController,
            Slot379StickyIconsProvider stickyIconsProvider)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _freeSpinShapeController = freeSpinShapeController;
            _stickyIconsProvider = stickyIconsProvider;
        }

        /// <summary>
        /// Returns a task that finishes when the scatter icons and every shape are in place. With
        /// no free spins left it awaits an empty list and so completes at once.
        /// </summary>
        public Task RecoverFreeSpinsScene(CancellationToken token)
        {
            var actions = new List<Task>();
            if (_startGameResponseProvider.Current.FreeSpins.CurrentFreeSpinAmount > 0)
            {
                // Stays empty when the response has no shape positions. The scatter call below
                // then still runs, with no icons.
                List<List<Point>> spinIconCoordinates = new List<List<Point>>();
                if (_startGameResponseProvider.Current.ShapesPositions != null)
                {
                    spinIconCoordinates = _startGameResponseProvider.Current.ShapesPositions.Select(shape => _stickyIconsProvider.ConvertToPointCoordinates(shape.Positions)).ToList();
                }

                // Flattens the per-shape lists for the scatter call. For example, two shapes of
                // four points each give eight icons here and two AddShape calls below.
                var spinIcons = spinIconCoordinates.SelectMany(shape => shape).ToList();
                actions.Add(_stickyIconsProvider.SetScatIconsAsync(spinIcons, -1, token));
                spinIconCoordinates.ForEach(positions => actions.Add(_freeSpinShapeController.AddShape(positions, token)));
            }
            return Task.WhenAll(actions).WithCancellation(token);
        }
    }
}
