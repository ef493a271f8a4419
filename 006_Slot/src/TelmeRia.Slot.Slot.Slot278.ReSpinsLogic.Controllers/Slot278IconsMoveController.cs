/*
 * Animates scatter icons falling from the base game into the respin prize grid.
 * PrepareIconsForMovingAsync must run first. It clears the respin field, gets the moving icons,
 * builds the grid, and places an icehouse control carrying each icon's prize at that icon's source
 * cell. MoveIconsAsync then moves all of these controls to their destination cells at the same
 * time and removes them. After that, it writes the real icons into the respin engine. Both lists
 * are shared by these two calls and are emptied at the end of MoveIconsAsync.
 */
using TelmeRia.Slot.Slot.Slot278.Configuration;
using TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.UI;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.Controllers
{
    public class Slot278IconsMoveController
    {
        private readonly IFramePulse _pulse;
        private readonly Slot278RespinConfig _config;
        private readonly ISlotUiControlFactory _factory;
        private readonly Slot278PrizeGridDataProvider _dataProvider;
        private readonly Slot278PrizeGridController _gridController;
        private readonly Slot278IconReplaceController _replaceController;

        private IList<Slot278FallenIcon> _iconsToMove = new List<Slot278FallenIcon>();
        /// <summary>
        /// Keyed by source position. Each source may appear only once, because Dictionary.Add
        /// throws on a duplicate key.
        /// </summary>
        private IDictionary<int, Slot278IcehouseUiControl> _preparedIcons = new Dictionary<int, Slot278IcehouseUiControl>();

        public Slot278IconsMoveController(ISlotUiControlFactory factory, IFramePulse pulse, 
            Slot278RespinConfig config, Slot278IconReplaceController replaceController,
            Slot278PrizeGridController gridController, Slot278PrizeGridDataProvider dataProvider)
        {
            _replaceController = replaceController;
            _gridController = gridController;
            _dataProvider = dataProvider;
            _factory = factory;
            _config = config;
            _pulse = pulse;
        }

        private Task<Slot278IcehouseUiControl> CreateIcehouseAsync(ContainerNode holder, CancellationToken token)
        {
            return _factory.CreateAndInitializeAsync<Slot278IcehouseUiControl>(holder, token).WithCancellation(token);
        }

        public async Task PrepareIconsForMovingAsync(CancellationToken token)
        {
            var prizes = _dataProvider.GetUpdatedValues(true);
            _replaceController.ClearRespinField();
            _iconsToMove = _replaceController.GetIconsForMovingFromBaseGame();
            // The grid must exist before GetItem can return holders for the icehouse controls.
            await _gridController.CreateGridAsync(token);
            foreach (var icon in _iconsToMove)
            {
                var holder = _gridController.GetItem(icon.PositionFrom);
                // Each icehouse is created and awaited in turn, under the holder of its source
                // cell.
                var iconObject = await CreateIcehouseAsync(holder, token);
                _preparedIcons.Add(icon.PositionFrom, iconObject);
                // Prizes are matched by source position, and First throws if no prize exists for
                // that cell.
                var prize = prizes.First(x => x.Position == icon.PositionFrom);
                iconObject.Show(prize);
            }
        }

        public async Task MoveIconsAsync(CancellationToken token)
        {
            var moveActions = new List<Task>();
            foreach (var icon in _iconsToMove)
            {
                // The duration grows with the rows fallen, using integer division. For example,
                // with 5 respin reels and a rise time of 100 per cell, moving from 12 (row 2) to 2
                // (row 0) takes 2 * 100 = 200. Movement within the same row takes 0.
                var timeToMove = (icon.PositionFrom / _config.RespinReelsCount 
                    - icon.PositionTo / _config.RespinReelsCount) * _config.ReelRiseTimePerCell;
                var destination = _gridController.GetItem(icon.PositionTo);
                var flyAction = new MoveToObject(_preparedIcons[icon.PositionFrom], destination)
                    .WithDuration(timeToMove).WithInterpolateFunction(Vector2D.LinearInterpolationDelegate);
                moveActions.Add(_pulse.StartActionAsync(flyAction, token));
            }

            // Cleanup waits until every move has finished.
            await Task.WhenAll(moveActions);

            foreach (var icon in _iconsToMove)
            {
                var uiControl = _preparedIcons[icon.PositionFrom];
                uiControl.Hide();
                (uiControl.Parent as ContainerNode)?.RemoveChild(uiControl, ComponentRemoveMode.Detach);
            }

            _iconsToMove.Clear();
            _preparedIcons.Clear();
            // The engine receives the real icons only after the animated controls are removed.
            _replaceController.MoveIconsFromBaseGame();
        }
    }
}
