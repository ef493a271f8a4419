/*
 * Slot124 nudging for items not already corrected. It starts their icon movement and subscribes
 * the correct action. On slot stop it runs the freeze component's before-moving and after-moving
 * actions for their reels, then releases the awaiter reference it took.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;

namespace TelmeRia.Slot.Slot.Slot124
{
    public class Slot124OrdinaryNudgingComponent : Slot124NudgingComponent
    {
        public Slot124OrdinaryNudgingComponent (IIconOperationsComponent iconOperationsComponent
            , ISlotActionsHelper freezeComponent, IList<int> nudgingIcons) : base(iconOperationsComponent, freezeComponent, nudgingIcons)
        {
        }

        protected override void ProcessItems(Awaiter<bool> awaiter, IEnumerable<Slot124NudgingData> nudgingItems)
        {
            var movableItems = nudgingItems.Where(item => !item.Corrected).ToArray();
            // With no movable items the awaiter gets no reference, so nothing here delays it.
            if (movableItems.Length == 0)
            {
                return;
            }

            // This reference is released only at the end of StartFreezeAndBreakIceAnimationAsync.
            awaiter.AddRef();

            _iconOperationsComponent.StartMovingProcess(movableItems);
            _iconOperationsComponent.SubscribeCorrectAction(movableItems);

            _iconOperationsComponent.SubscribeSlotStopAction(awaiter, movableItems
                , null, StartFreezeAndBreakIceAnimationAsync);
        }

        protected async Task StartFreezeAndBreakIceAnimationAsync(
            Awaiter<bool> awaiter, IEnumerable<Slot124NudgingData> movableItems)
        {
            var reels = movableItems.Select(item => item.Reel);

            // The before-moving actions finish before the after-moving actions start, and both get
            // the same reels.
            await _freezeComponent.ExecuteActionsBeforeReelsMovingAsync(reels);
            await _freezeComponent.ExecuteActionsAfterReelsMovingAsync(reels);

            awaiter.Release();
        }
    }
}
