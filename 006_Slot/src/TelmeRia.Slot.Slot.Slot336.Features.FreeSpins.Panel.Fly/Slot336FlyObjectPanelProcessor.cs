/*
 * Flies a value from a scatter meter item to the footer's win holder. A fly object is created,
 * parented to the win holder and placed at the item's fly node. It is shown while moving, switched
 * to its win state and then removed. Missing nodes, or a cancelled token before the object exists,
 * end the call with OperationCanceledException. Cancellation during the flight only hides the
 * object, so the returned task still completes normally.
 */
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Helpers;
using TelmeRia.Shared;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.UI;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.Fly
{
    public class Slot336FlyObjectPanelProcessor
    {
        private readonly IFramePulse _pulse;
        private readonly FooterComponent _footer;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private const int WinHolderPositionOffset = 40;

        public Slot336FlyObjectPanelProcessor(IFramePulse pulse, FooterComponent footer,
            ISlotUiControlFactory slotUiControlFactory)
        {
            _pulse = pulse;
            _footer = footer;
            _slotUiControlFactory = slotUiControlFactory;
        }

        public async Task FlyFromPanelAsync(Slot336ScatPanelItem item, CancellationToken token)
        {
            await Task.Yield();
            token.ThrowIfCancellationRequested();
            
            var holder = item.GetHolder();
            var target = _footer.Footer?.SlotFooter?.WinHolder;

            if (holder == null || target == null)
            {
                throw new System.OperationCanceledException();
            }

            var origin = await _slotUiControlFactory.CreateAndInitializeAsync<Slot336FlyObjectControl>(token)
                .WithCancellation(token);

            if (origin == null)
            {
                throw new System.OperationCanceledException();
            }

            target.AddChild(origin);

            var a = holder.TransformModel.WorldTransform.Position;
            // Position is local to the win holder, so the item node's world position is converted
            // into that space.
            origin.TransformModel.Position = origin.GetPositionRelativeToWorldPosition(a);

            try
            {
                await FlyAnimationAsync(origin, token);
                await origin.WinAsync(token);
            }
            catch (System.OperationCanceledException)
            {
                // Hiding replaces the win state when the flight or win animation is cancelled.
                origin.HideAsync();
            }

            target.RemoveChild(origin, ComponentRemoveMode.CallOnRemoved);
        }

        private Task FlyAnimationAsync(Slot336FlyObjectControl fly, CancellationToken token)
        {
            // The object moves to a point 40 units along x in the win holder's local space and is
            // hidden once the show and move end.
            var showFlyAction = fly.GetShowFlyAction(fly, new Vector2D(WinHolderPositionOffset, 0));
            var hideAction = fly.GetHideAction();
            var sequenceInterval = new SequenceInterval(showFlyAction, hideAction);
            return _pulse.StartActionAsync(sequenceInterval, token).WithCancellation(token);
        }
    }
}
