/*
 * Runs the free-spins nudge sequence and, when free spins end, turns nudging icons into
 * substitutes. If some reels still need to move, ProcessItems starts them moving and waits for the
 * slot-stop event. It then plays the freeze and break animations, then the icon animation. If no
 * reel needs to move, it goes straight to the icon animation. The awaiter gets AddRef on entry and
 * Release only after the icon animation, so the caller waits for the whole chain. When the
 * EndOfFreeSpins state is exited, every reel is scanned and each nudging icon is swapped to the
 * substitute of icon 2.
 */
namespace TelmeRia.Slot.Slot.Slot124
{
    using Monosyne.Ext;
    using ReelsEngine;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Core;
    using Slots.Common.Utils;

    public class Slot124FreeSpinsNudgingComponent : Slot124NudgingComponent
    {
        /// <summary>
        /// The same object the base class keeps as _iconOperationsComponent, held here under the
        /// interface that adds the substitute operations.
        /// </summary>
        private readonly IIconFreeSpinsOperationsComponent _iconFreeSpinsOperationsComponent;

        public Slot124FreeSpinsNudgingComponent(IIconFreeSpinsOperationsComponent iconOperationsComponent, ISlotActionsHelper freezeComponent, IList<int> nudgingIcons)
            : base(iconOperationsComponent, freezeComponent, nudgingIcons)
        {
            _iconFreeSpinsOperationsComponent = iconOperationsComponent;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            // Subscribed after the base so the end-of-free-spins swap sits alongside the base
            // subscriptions.
            GameStateMachine.EndOfFreeSpins.Exited += ChangeFreeSpinsIcons;
        }

        public override void Unsubscribe()
        {
            // GameStateMachine can be null at teardown, so the handler is removed only when a
            // state machine exists.
            if (GameStateMachine != null)
            {
                GameStateMachine.EndOfFreeSpins.Exited -= ChangeFreeSpinsIcons;
            }

            base.Unsubscribe();
        }

        protected override async void ProcessItems(Awaiter<bool> awaiter, IEnumerable<Slot124NudgingData> nudgingItems)
        {
            // Holds the awaiter open; the matching Release happens in SubstituteIconsAsync, which
            // may run much later through the slot-stop callback.
            awaiter.AddRef();

            // Reels already filling a full column start with Corrected set, through the IsMovable
            // setter, so they are left out of the movement.
            var movableItems = nudgingItems.Where(item => !item.Corrected).ToArray();

            if (movableItems.Length != 0)
            {
                _iconOperationsComponent.StartMovingProcess(movableItems);
                _iconOperationsComponent.SubscribeCorrectAction(movableItems);
                // The callback gets every nudging item, not only the moving ones, so the icon
                // animation also covers reels that were already full.
                _iconOperationsComponent.SubscribeSlotStopAction(awaiter, nudgingItems, null, StartFreezeAndBreakIceAnimationAsync);
            }
            else
            {
                await SubstituteIconsAsync(awaiter, nudgingItems);
            }
        }

        protected async Task StartFreezeAndBreakIceAnimationAsync(Awaiter<bool> awaiter, IEnumerable<Slot124NudgingData> nudgingItems)
        {
            // Corrected is read when this callback runs, after the reel-accelerated handler may
            // already have changed it.
            var freezeReels = nudgingItems
                .Where(item => !item.Corrected)
                .Select(item => item.Reel)
                .ToArray();

            // Lazily evaluated; it is enumerated only inside the after-moving call.
            IEnumerable<int> movableReels = nudgingItems.Where(item => item.IsMovable).Select(item => item.Reel);

            // The freeze animation finishes, then the break animation, then the icon substitution
            // runs, strictly in that order.
            await _freezeComponent.ExecuteActionsBeforeReelsMovingAsync(freezeReels);

            await _freezeComponent.ExecuteActionsAfterReelsMovingAsync(movableReels);

            await SubstituteIconsAsync(awaiter, nudgingItems);
        }

        private async Task SubstituteIconsAsync(Awaiter<bool> awaiter, IEnumerable<Slot124NudgingData> nudgingItems)
        {
            await _iconFreeSpinsOperationsComponent.StartIconsAnimation(nudgingItems);

            // Frees the awaiter taken in ProcessItems once the icon animation has completed.
            awaiter.Release();
        }

        private async void ChangeFreeSpinsIcons()
        {
            // Scans every reel, not only the reels on winning lines as Run does.
            IList<Slot124NudgingData> nudgingItems = FindNudgingItems(ViewReels, Enumerable.Range(0, _reelCount));

            if (nudgingItems.Count == 0)
            {
                return;
            }

            // Every found item is redrawn with the substitute of the fixed icon id 2.
            await _iconFreeSpinsOperationsComponent.SubstituteIcons(nudgingItems, 2);
        }
    }
}
