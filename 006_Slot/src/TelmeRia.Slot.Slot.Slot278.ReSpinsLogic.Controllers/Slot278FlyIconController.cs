/*
 * Animates one prize icon flying from a prize grid cell to the footer's win holder, and then shows
 * its value as the total win. CreateFlyAsync must run first, because it creates the single fly
 * control that every later call shares. MoveToFooterAsync moves that control from the grid to the
 * holder, flies it, and plays its win animation. It then returns the control to the grid so the
 * next prize can reuse it. RemoveFromHolder detaches the control from whichever parent it has at
 * that moment.
 */
using TelmeRia.Shared;
using TelmeRia.Slot.Footer;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using System;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.UI;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.Controllers
{
    public class Slot278FlyIconController
    {
        /// <summary>
        /// Length of the flight to the footer, passed to WithDuration.
        /// </summary>
        private const int FlyDuration = 500;

        private readonly IFramePulse _pulse;
        private readonly ISpinStopFooter _footer;
        private readonly ISlotUiControlFactory _factory;
        private readonly Slot278RespinPanelUpdater _panel;

        /// <summary>
        /// Shared fly control. It is null until CreateFlyAsync completes, and it stays null if that
        /// creation was cancelled.
        /// </summary>
        private Slot278FlyUiControl _fly;

        /// <summary>
        /// Looked up again on every access, so it yields null whenever the footer or its SlotFooter
        /// is missing.
        /// </summary>
        private ControlNode Holder => _footer?.SlotFooter?.WinHolder;

        public Slot278FlyIconController(ISpinStopFooter footer, ISlotUiControlFactory factory, 
            IFramePulse pulse, Slot278RespinPanelUpdater panel)
        {
            _pulse = pulse;
            _panel = panel;
            _footer = footer;
            _factory = factory;
        }

        public async Task CreateFlyAsync(Slot278PrizeGridUiControl grid, CancellationToken token)
        {
            try
            {
                // A cancellation is swallowed here and leaves _fly unset, so callers cannot assume
                // the control exists after this returns.
                _fly = await _factory.CreateAndInitializeAsync<Slot278FlyUiControl>(token, grid);
            }
            catch (OperationCanceledException)
            {}
        }

        public async Task MoveToFooterAsync(Slot278PrizeGridUiControl grid, int position, long value, bool isGold, CancellationToken token)
        {
            // When cancelled, or when the footer is gone, nothing is reparented and the total win
            // is not set.
            if (token.IsCancellationRequested || _footer?.SlotFooter == null || _footer.IsDisposed)
                return;

            // The fly goes under the holder before its start point is taken from the grid cell, so
            // the flight starts at that cell.
            MoveToFooter(grid);
            var gridItem = grid.GetItem(position);
            var fromPosition = _fly.GetPositionRelativeTo(gridItem);
            _fly.TransformModel.Position = fromPosition;
            _fly.Show();

            var flyAction = new MoveToObject(_fly, Holder).WithDuration(FlyDuration).WithInterpolateFunction(Vector2D.LinearInterpolationDelegate);
            // Awaited so that the panel update and the win display begin only after the icon has
            // arrived.
            await _pulse.StartActionAsync(flyAction, token);
            // Only gold prizes refresh the respin panel, and they do it on arrival, before the win
            // animation.
            if (isGold)
                _panel.Update();

            await _fly.ShowWinAsync(token);
            // Sets the footer to the value passed in; nothing is added up here.
            _footer.SetTotalWin(value);
            _fly.Hide();
            // Putting the control back under the grid lets the next call reparent it the same way.
            MoveToGrid(grid);
        }

        private void MoveToFooter(Slot278PrizeGridUiControl grid)
        {
            // KeepParent is used for these moves between parents; Detach is used only when
            // RemoveFromHolder discards the control.
            grid.RemoveChild(_fly, ComponentRemoveMode.KeepParent);
            Holder?.AddChild(_fly);
        }

        private void MoveToGrid(Slot278PrizeGridUiControl grid)
        {
            Holder?.RemoveChild(_fly, ComponentRemoveMode.KeepParent);
            grid.AddChild(_fly);
        }

        /// <summary>
        /// Does nothing if the token is cancelled, if the footer is gone, or if the fly was never
        /// created or has no parent.
        /// </summary>
        public void RemoveFromHolder(CancellationToken token)
        {
            if (token.IsCancellationRequested || _footer?.SlotFooter == null || _footer.IsDisposed || _fly?.Parent == null)
                return;

            (_fly.Parent as ContainerNode)?.RemoveChild(_fly, ComponentRemoveMode.Detach);
        }
    }
}
