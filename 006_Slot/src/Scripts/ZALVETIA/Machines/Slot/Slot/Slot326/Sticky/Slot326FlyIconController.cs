/*
 * Plays the animation that carries a chip's value from the reel grid to the footer's win display.
 * CreateFlyAsync must run first to build the single fly control. MoveToFooterAsync then runs once
 * per multiplier step: it reparents that control from the scene's fly_holder node into the footer
 * win holder, flies it there, raises the shown total and plays its win state, then moves it back.
 * RemoveFromHolder detaches the control after the last chip, and Dispose frees it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot326.Respin;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot326.Sticky
{
    public class Slot326FlyIconController : IDisposable
    {
        protected readonly ISlot326StickyUiControl StickyControl;

        private const int FlyDuration = 200;
        private const int WinHolderPositionOffset = 40;

        private readonly IFramePulse _framePulse;
        private readonly ISpinStopFooter _footer;        
        private readonly ISlotUiControlFactory _factory;
        /// <summary>
        /// Looked up by id on first use, so the slot scene must be loaded before the first move.
        /// </summary>
        private readonly Lazy<ContainerNode> _flyHolder;
        private readonly ISlot326ReSpinPanelController _panel;

        protected Slot326FlyUiControl FlyControl;

        /// <summary>
        /// Null when there is no footer or the footer has no SlotFooter; reparenting into it is
        /// then skipped.
        /// </summary>
        private ControlNode Holder => _footer?.SlotFooter?.WinHolder;

        public Slot326FlyIconController(IFramePulse framePulse, ISpinStopFooter footer, 
            ISlotUiControlFactory factory, ISlotSceneProvider slotSceneProvider,
            ISlot326StickyUiControl stickyControl, ISlot326ReSpinPanelController panel)
        {
            _framePulse = framePulse;            
            _footer = footer;
            _factory = factory;
            StickyControl = stickyControl;            
            _panel = panel;
            _flyHolder = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>("fly_holder"));
        }

        public async Task CreateFlyAsync(Slot326ChipUiControlBase stickyUiControl, CancellationToken token)
        {
            try
            {
                // Only one fly control exists at a time, so the previous one is disposed before a
                // new one is created; a cancelled creation is swallowed.
                FlyControl?.Dispose();
                FlyControl = await _factory.CreateAndInitializeAsync<Slot326FlyUiControl>(token, stickyUiControl);
            }
            catch (OperationCanceledException) { }
        }

        public async Task MoveToFooterAsync(long winAmount, long chipValue, int position, int multiplierValue, CancellationToken token)
        {            
            // Counts down from the multiplier so the shown total climbs to winAmount: with
            // winAmount 500, chipValue 100 and multiplier 3 the footer shows 300, then 400, then
            // 500. A multiplier below 1 plays nothing.
            for (var i = multiplierValue; i >= 1; i--)
            {
                // Checked on every step, so a cancelled token or a disposed footer stops the
                // sequence before the control is touched again.
                if (token.IsCancellationRequested || _footer?.SlotFooter == null || _footer.IsDisposed)
                {
                    return;
                }

                if (multiplierValue != 1)
                {
                    _panel.PlayMultiplier();
                }

                PlayMusic();
                MoveToFooter();
                // Set after MoveToFooter, so the spawn point is computed with the control already
                // under the footer holder.
                FlyControl.TransformModel.Position = GetSpawnLocation(position);
                FlyControl.Show();
                await _framePulse.StartActionAsync(new MoveToPosition(FlyControl, new Vector2D(WinHolderPositionOffset, 0)).WithDuration(FlyDuration).WithInterpolateFunction(Vector2D.LinearInterpolationDelegate), token);
                _footer.SetTotalWin(winAmount - chipValue * (i - 1));
                await FlyControl.ShowWinAsync(token);
                FlyControl.Hide();
                MoveToGrid();
            }
        }

        protected virtual void PlayMusic()
        {
        }

        public void RemoveFromHolder()
        {
            (FlyControl?.Parent as ContainerNode)?.RemoveChild(FlyControl);
        }

        /// <summary>
        /// Overridable; by default the spawn point is the fly control's position relative to the
        /// sticky control's item at that grid position.
        /// </summary>
        protected virtual Vector2D GetSpawnLocation(int position)
        {
            var item = StickyControl.GetItem(position);
            var posOffset = FlyControl.GetPositionRelativeTo(item);
            return posOffset;
        }

        private void MoveToFooter()
        {
            _flyHolder.Value.RemoveChild(FlyControl, ComponentRemoveMode.SupressEvents);
            Holder?.AddChild(FlyControl);
        }

        private void MoveToGrid()
        {
            Holder?.RemoveChild(FlyControl, ComponentRemoveMode.SupressEvents);
            _flyHolder.Value.AddChild(FlyControl);
        }

        public void Dispose()
        {
            FlyControl?.Dispose();
        }
    }
}
