/*
 * Flies a win object from a sticky reel icon into the footer win holder and then removes it. Both
 * public methods create the fly control through the UI factory and parent it to the win holder.
 * They place it at the icon's position, with an extra offset during a red re-spin, and play a
 * show-then-hide sequence. CollectAsync then sets the footer amount while the win effect plays,
 * and CollectForcedAsync plays only the win effect. If the token is cancelled during the
 * animation, the control is still removed.
 */
using System;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.Fly;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using Core.Utils;
using Slots.Common.Helpers;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared;
using TelmeRia.Slot.Slot.Slot336.Sticky;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot400.Features.ReSpins.FlyControl
{
    public class Slot400FlyIconsController : ISlot400FlyIconsController
    {
        /// <summary>
        /// Duration of the footer amount animation in CollectAsync.
        /// </summary>
        private const int WinAnimationDuration = 200;
        /// <summary>
        /// Horizontal offset passed to the fly object's show action.
        /// </summary>
        private const int WinHolderPositionOffset = 40;
        /// <summary>
        /// The red re-spin offsets shift the spawn point 20 units along each axis, in the negative
        /// direction.
        /// </summary>
        private const int RedReSpinsFlyHolderOffsetX = -20;
        private const int RedReSpinsFlyHolderOffsetY = -20;
        private readonly ISpinStopFooter _footer;
        private readonly IFooterWinAmountController _winAmountController;
        private readonly IStickyIconController _stickyController;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IFramePulse _pulse;
        private readonly ICondition _isRedReSpin;

        public Slot400FlyIconsController(ISpinStopFooter footer, IStickyIconController stickyController,
            IFooterWinAmountController winAmountController,
            IConditionProvider conditionProvider,
            ISlotUiControlFactory slotUiControlFactory,
            IFramePulse pulse)
        {
            _footer = footer;
            _stickyController = stickyController;
            _winAmountController = winAmountController;
            _slotUiControlFactory = slotUiControlFactory;
            _pulse = pulse;
            // The condition is fetched once by name here but checked on every spawn, so it follows
            // the current re-spin type.
            _isRedReSpin = conditionProvider.GetCondition<ICondition>("IsRedReSpin");
        }

        public async Task CollectAsync(long winAmount, Point position, CancellationToken token)
        {
            ControlNode target = _footer.SlotFooter.WinHolder;
            Slot336FlyObjectControl flyObjectControl =
                await _slotUiControlFactory.CreateAndInitializeAsync<Slot336FlyObjectControl>(token);
            // The control is added to the holder before it is positioned, because the spawn point
            // is measured relative to this control once it sits in the holder.
            target.AddChild(flyObjectControl);
            flyObjectControl.TransformModel.Position = GetSpawnLocation(position, flyObjectControl);

            try
            {
                await FlyAnimationAsync(flyObjectControl, token);
                // The footer is set to the absolute winAmount, not incremented, and this runs at
                // the same time as the fly object's win effect; both must finish before removal.
                await Task.WhenAll(_winAmountController.SetAmountAsync(winAmount, WinAnimationDuration, token),
                    flyObjectControl.WinAsync(token));
            }
            catch (OperationCanceledException)
            {
                // Cancellation is absorbed here, so execution continues to the removal below
                // instead of propagating.
                flyObjectControl.HideAsync();
            }

            // Reached after normal completion and after cancellation alike.
            target.RemoveChild(flyObjectControl);
        }

        private Task FlyAnimationAsync(Slot336FlyObjectControl fly, CancellationToken token)
        {
            // The show and hide actions run back to back as one sequence on the frame pulse, and
            // the returned task follows the token.
            AbstractIntervalAction show = fly.GetShowFlyAction(fly, new Vector2D(WinHolderPositionOffset, 0));
            AbstractIntervalAction hide = fly.GetHideAction();
            var action = new SequenceInterval(show, hide);

            return _pulse.StartActionAsync(action, token).WithCancellation(token);
        }

        /// <summary>
        /// Same flow as CollectAsync, except that the footer amount is left unchanged and only the
        /// win effect plays.
        /// </summary>
        public async Task CollectForcedAsync(Point position, CancellationToken token)
        {
            ControlNode target = _footer.SlotFooter.WinHolder;
            Slot336FlyObjectControl flyObjectControl =
                await _slotUiControlFactory.CreateAndInitializeAsync<Slot336FlyObjectControl>(token);
            target.AddChild(flyObjectControl);
            flyObjectControl.TransformModel.Position = GetSpawnLocation(position, flyObjectControl);

            try
            {
                await FlyAnimationAsync(flyObjectControl, token);
                await flyObjectControl.WinAsync(token);
            }
            catch (OperationCanceledException)
            {
                flyObjectControl.HideAsync();
            }

            target.RemoveChild(flyObjectControl);
        }

        private Vector2D GetSpawnLocation(Point position, Slot336FlyObjectControl flyControl)
        {
            Slot336StickyIconUiControl stickyIcon = _stickyController.GetIcon<Slot336StickyIconUiControl>(position);

            // When the red re-spin condition is satisfied the offset is (-20, -20); otherwise it
            // is zero. For example, an icon at (100, 50) relative to the fly control spawns it at
            // (80, 30) during a red re-spin.
            Vector2D specialOffset = _isRedReSpin.IsSatisfied()
                ? new Vector2D(RedReSpinsFlyHolderOffsetX, RedReSpinsFlyHolderOffsetY)
                : new Vector2D();

            return stickyIcon.GetPositionRelativeTo(flyControl) + specialOffset;
        }
    }
}
