/*
 * Builds the market page's cards from nodes card0, card1 and so on. Unlike the farm page, each
 * card is added to the idle animator once, when it is created, rather than on every refresh. Both
 * overrides skip the base update when no card was made for an info.
 */
using TelmeRia.Shared.Slot.SlotMarket;
using Monosyne.Scene.V3;
using Slots.Common.UI;

namespace TelmeRia.Slot.Slot.Slot185.FarmMarket
{
    /// <summary>The market page of the farm market: its cards buy a bonus game with the vegetables cropped.</summary>
    internal class Slot185MarketPage : AbstractSlotStorePage
    {
        private readonly QueuedIdleStateAnimator _idleStateAnimator;

        public Slot185MarketPage(int pageId, QueuedIdleStateAnimator idleStateAnimator) : base(pageId)
        {
            _idleStateAnimator = idleStateAnimator;
        }

        protected override AbstractSlotStoreItem GetNextItem(AbstractNode rootSceneObject, int iteration)
        {
            var node = rootSceneObject.FindById<ControlNode>("card" + iteration);
            if (node == null)
            {
                return null;
            }

            // Made without an idle sound, so its idle plays no question mark sound.
            var item = new Slot185StoreItem(iteration);
            item.InitComponent(node);
            // Added with no check of its state, so every market card idles.
            _idleStateAnimator.AddItem(item);
            return item;
        }

        protected override void UpdatePageItemState(AbstractSlotStoreItem item, SlotStoreItemInfo itemInfo)
        {
            if (item != null)
            {
                base.UpdatePageItemState(item, itemInfo);
            }
        }

        protected override void UpdateAvailabilityToBuy(AbstractSlotStoreItem item, SlotStoreItemInfo itemInfo)
        {
            if (item != null)
            {
                base.UpdateAvailabilityToBuy(item, itemInfo);
            }
        }
    }
}
