/*
 * Builds the farm page's cards from scene nodes named card0, card1 and so on, and keeps each
 * card's look in step with its plot info. On each refresh of the page's items, the shared idle
 * animator is cleared, every card that is not bought (or has no farm info) is queued for idling,
 * and the queue starts only after all cards are updated. A bought card instead gets a side state
 * event built from its vegetable type and growth progress. CollectItem plays a card's crop,
 * refreshes the card, and flies the crop amount to the popup's vegetable header.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Shared.Slot.SlotMarket;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.UI;

namespace TelmeRia.Slot.Slot.Slot185.FarmMarket
{
    /// <summary>
    /// The farm page of the farm market: its plots (cards) are bought with drops, grow, and crop vegetables that fly
    /// to the popup's vegetable header.
    /// </summary>
    internal class Slot185FarmPage : AbstractSlotStorePage
    {
        /// <summary>
        /// Cleared and restarted on every refresh of the page's items, so it holds only the cards
        /// of the latest refresh that are not bought.
        /// </summary>
        private readonly QueuedIdleStateAnimator _idleStateAnimator;
        /// <summary>
        /// Given to every card of this page, so a card's idle state also plays the question mark's
        /// sound.
        /// </summary>
        private readonly ControlNode _questionMarkIdleSound;

        public Slot185FarmPage(int pageId, QueuedIdleStateAnimator idleStateAnimator, ControlNode questionMarkIdleSound) : base(pageId)
        {
            _idleStateAnimator = idleStateAnimator;
            _questionMarkIdleSound = questionMarkIdleSound;
        }

        protected override AbstractSlotStoreItem GetNextItem(AbstractNode rootSceneObject, int iteration)
        {
            // Cards are looked up by "card" plus the iteration; for example, iteration 2 finds
            // "card2".
            var node = rootSceneObject.FindById<ControlNode>("card" + iteration);
            if (node == null)
            {
                // No node with this index, so no item is made for it.
                return null;
            }

            var item = new Slot185StoreItem(iteration, _questionMarkIdleSound);
            item.InitComponent(node);
            return item;
        }

        public override void UpdatePageItemsState(List<SlotStoreItemInfo> itemsInfo)
        {
            // Clearing first drops the cards queued by the previous refresh, so a card bought
            // since then no longer idles.
            _idleStateAnimator.Clear();
            base.UpdatePageItemsState(itemsInfo);
            // Started once, after every card is updated, so the queue holds all of this refresh's
            // unbought cards.
            _idleStateAnimator.StartAnimationQueue();
        }

        protected override void UpdatePageItemState(AbstractSlotStoreItem item, SlotStoreItemInfo itemInfo)
        {
            // Infos with no matching card are skipped.
            if (item == null)
            {
                return;
            }

            base.UpdatePageItemState(item, itemInfo);

            var farmItemInfo = itemInfo as Slot185FarmPageItemInfo;
            // A card that is not bought, or whose info is not farm info, idles instead of showing
            // a plot state.
            if (farmItemInfo == null || itemInfo.ItemState != StoreItemState.WasBought)
            {
                _idleStateAnimator.AddItem(item);
                return;
            }

            // The event name is the type's string plus a postfix; for example, a ReadyToCrop plot
            // gets "<type>_ready".
            item.PostItemSideStateMachineEvent(farmItemInfo.Type.String() + GetProgressPostfix(farmItemInfo.ProgressState));
        }

        protected override void UpdateAvailabilityToBuy(AbstractSlotStoreItem item, SlotStoreItemInfo itemInfo)
        {
            if (item != null)
            {
                base.UpdateAvailabilityToBuy(item, itemInfo);
            }
        }

        public void CollectItem(Slot185FarmPageItemInfo itemInfo, CollectStoreItemBalanceUpdateAnimator animator, ControlNode farmMarket, Action onEnd)
        {
            PageItems.TryGetValue(itemInfo.ItemId, out var item);
            // No card for this item id: onEnd still runs, so the caller's chain goes on.
            if (item == null)
            {
                onEnd?.Invoke();
                return;
            }

            // The card's state machine first gets "crop", then the card is refreshed from the new
            // info.
            item.PostItemStateMachineEvent("crop");
            UpdatePageItemState(item, itemInfo);

            // The crop flies from the card's fly holder to "veggie_header" under farmMarket, and
            // the animator calls onEnd.
            var target = farmMarket.FindById<ControlNode>("veggie_header");
            animator.UpdateItemBalance(
                itemInfo.CropAmount,
                itemInfo.Type.String(),
                item.RewardFlyHolder.TransformModel.WorldTransform.Position,
                target.TransformModel.WorldTransform.Position,
                onEnd);
        }

        private static string GetProgressPostfix(FarmPageItemProgress progress)
        {
            // Empty, and any value not listed here, map to "_empty".
            switch (progress)
            {
                case FarmPageItemProgress.ReadyToCrop:
                    return "_ready";
                case FarmPageItemProgress.Growing:
                    return "_grow";
                default:
                    return "_empty";
            }
        }
    }
}
