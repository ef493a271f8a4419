/*
 * Animates a win flying from a sticky icon on the grid into the footer win holder. CreateFlyAsync
 * makes a single shared fly control, and it has to run before MoveToFooterAsync. That call moves
 * the control from a scene container, found by name, into the footer holder and places it over the
 * sticky icon. It then slides the control, runs the footer count-up and the control's win
 * animation together, and hides it and puts it back in the container. RemoveFromHolder detaches
 * the control and drops it.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot326.Sticky;
using TelmeRia.Slot.Slot.Slot336.Sticky;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using System;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using TelmeRia.Slot.Footer;
using TelmeRia.Shared;

namespace TelmeRia.Slot.Slot.Slot336.CashIcons
{
    [UsedImplicitly]
    public class Slot336FlyIconsController : ISlot336FlyIconsController
    {
        private const int WinAnimationDuration = 200;
        private const int FlyDuration = 150;
        private const int WinHolderPositionOffset = 40;

        private const int RedReSpinsFlyHolderOffsetX = -20;
        private const int RedReSpinsFlyHolderOffsetY = -20;

        private readonly IFramePulse _framePulse;
        private readonly ISpinStopFooter _footer;
        private readonly ISlotUiControlFactory _factory;
        private readonly IStickyIconController _stickyController;
        /// <summary>
        /// The container is looked up by name in the slot scene on first use, not at construction.
        /// </summary>
        private readonly Lazy<ContainerNode> _flyHolder;
        private readonly IFooterWinAmountController _winAmountController;
        /// <summary>
        /// Null whenever the footer or its SlotFooter is missing, and the reparenting helpers then
        /// skip the holder.
        /// </summary>
        private ControlNode Holder => _footer?.SlotFooter?.WinHolder;
        private Slot326FlyUiControl _flyControl;
        private readonly ICondition _isRedReSpin;

        public Slot336FlyIconsController(IFramePulse framePulse, ISpinStopFooter footer, ISlotUiControlFactory factory,
            IStickyIconController stickyController, ISlotSceneProvider slotSceneProvider,
            IFooterWinAmountController winAmountController,
            IConditionProvider conditionProvider,
            string containerName)
        {
            _framePulse = framePulse;
            _footer = footer;
            _factory = factory;
            _stickyController = stickyController;
            _winAmountController = winAmountController;
            _flyHolder = new Lazy<ContainerNode>(() =>
                slotSceneProvider.SlotScene.FindById<ContainerNode>(containerName));
            _isRedReSpin = conditionProvider.GetCondition<ICondition>("IsRedReSpin");
        }

        /// <summary>
        /// A cancelled creation is swallowed and _flyControl keeps its previous value, which is
        /// null on a first call.
        /// </summary>
        public async Task CreateFlyAsync(CancellationToken token)
        {
            try
            {
                _flyControl = await _factory.CreateAndInitializeAsync<Slot326FlyUiControl>(token);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Returns without animating if the token is already cancelled or the footer is missing or
        /// disposed.
        /// </summary>
        public async Task MoveToFooterAsync(long winAmount, long chipValue, Point position, CancellationToken token)
        {
            if (token.IsCancellationRequested || _footer?.SlotFooter == null || _footer.IsDisposed)
            {
                return;
            }

            // The control is reparented before its position is set, so the spawn location is
            // worked out while it already sits in the footer holder.
            MoveToFooter();
            _flyControl.TransformModel.Position = GetSpawnLocation(position);

            await _flyControl.ShowAsync(token);

            // Slides the control to (40, 0) over a duration of 150 with linear interpolation.
            var moveTo = new MoveToPosition(_flyControl, new Vector2D(WinHolderPositionOffset, 0), 0)
                .WithDuration(FlyDuration)
                .WithInterpolateFunction(Vector2D.LinearInterpolationDelegate);

            await _framePulse.StartActionAsync(moveTo, token);

            // The footer count-up (duration 200) and the win animation run at the same time;
            // hiding waits for both to finish.
            await Task.WhenAll(
                _winAmountController.SetAmountAsync(winAmount, WinAnimationDuration, token),
                _flyControl.ShowWinAsync(token)
            );

            // Hides the control and returns it to the scene container, so the next call finds it
            // there to reparent again.
            _flyControl.Hide();
            MoveToGrid();
        }

        /// <summary>
        /// Detaches the control from whatever parent holds it and clears the field, so
        /// CreateFlyAsync must run again before the next move.
        /// </summary>
        public void RemoveFromHolder()
        {
            (_flyControl?.Parent as ContainerNode)?.RemoveChild(_flyControl);
            _flyControl = null;
        }

        /// <summary>
        /// Finds the sticky icon at the grid position and expresses its position relative to the
        /// fly control. During a red re-spin the point shifts by (-20, -20); otherwise it is
        /// unchanged. The method is virtual, so subclasses can override it.
        /// </summary>
        public virtual Vector2D GetSpawnLocation(Point position)
        {
            var icon = _stickyController.GetIcon<Slot336StickyIconUiControl>(position);
            var offset = _isRedReSpin.IsSatisfied()
                ? new Vector2D(RedReSpinsFlyHolderOffsetX, RedReSpinsFlyHolderOffsetY)
                : new Vector2D();

            return icon.GetPositionRelativeTo(_flyControl) + offset;
        }

        private void MoveToFooter()
        {
            _flyHolder.Value.RemoveChild(_flyControl, ComponentRemoveMode.None);
            Holder?.AddChild(_flyControl);
        }

        private void MoveToGrid()
        {
            Holder?.RemoveChild(_flyControl, ComponentRemoveMode.None);
            _flyHolder.Value.AddChild(_flyControl);
        }
    }
}
