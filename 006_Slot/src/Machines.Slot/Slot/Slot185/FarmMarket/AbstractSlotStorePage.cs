/*
 * Keeps one page of a store screen: the scene items it finds at start-up, keyed by item id, and
 * the state changes pushed to them from store data. InitComponent has to run first, because every
 * other call looks items up in PageItems, and only InitPageItems fills it. Incoming
 * SlotStoreItemInfo records are matched to items by ItemId and turned into state-machine events,
 * price text and touch flags through virtual hooks that subclasses can override. Clicks travel
 * from each item through OnItemClicked to the ItemClicked event as a page id and item id pair.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Shared.Slot.SlotMarket;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot185.FarmMarket
{
    public abstract class AbstractSlotStorePage : IDisposable
    {
        /// <summary>
        /// Raised with this page's PageId first and the clicked item's Id second.
        /// </summary>
        public event Action<int, int> ItemClicked;
        public int PageId { get; }

        protected readonly Dictionary<int, AbstractSlotStoreItem> PageItems;

        private bool _disposed;

        protected AbstractSlotStorePage(int pageId)
        {
            PageItems = new Dictionary<int, AbstractSlotStoreItem>();
            PageId = pageId;
        }

        public virtual void InitComponent(AbstractNode rootSceneObject)
        {
            InitPageItems(rootSceneObject);
        }

        public virtual void UpdatePageItemsState(List<SlotStoreItemInfo> itemsInfo)
        {
            itemsInfo.ForEach(UpdatePageItemState);
        }

        /// <summary>
        /// Expects itemInfo.ItemId to be a key in PageItems; otherwise TryGetValue leaves item null
        /// and that null is passed on to the virtual overload.
        /// </summary>
        public void UpdatePageItemState(SlotStoreItemInfo itemInfo)
        {
            PageItems.TryGetValue(itemInfo.ItemId, out var item);
            UpdatePageItemState(item, itemInfo);
        }

        public void SetTouchableForAllItems(bool enable)
        {
            PageItems.Keys.ForEach(id => { SetItemTouchable(id, enable); });
        }

        public void SetItemTouchable(int id, bool value)
        {
            if (PageItems.TryGetValue(id, out var item))
            {
                item.SetItemTouchable(value);
            }
        }

        public void UpdateAvailabilityToBuy(List<SlotStoreItemInfo> itemsInfo)
        {
            itemsInfo.ForEach(itemInfo =>
            {
                PageItems.TryGetValue(itemInfo.ItemId, out var item);
                UpdateAvailabilityToBuy(item, itemInfo);
            });
        }

        public void BuyItem(SlotStoreItemInfo itemInfo)
        {
            PageItems.TryGetValue(itemInfo.ItemId, out var item);
            BuyItem(item, itemInfo);
        }

        /// <summary>
        /// Saves each item's current touch state before disabling it, so a later RestoreClickState
        /// puts back the earlier per-item values instead of enabling everything.
        /// </summary>
        public void PreventClicks()
        {
            foreach (var keyValuePair in PageItems)
            {
                keyValuePair.Value.SaveTouchableState();
                keyValuePair.Value.SetItemTouchable(false);
            }
        }

        public void RestoreClickState()
        {
            foreach (var keyValuePair in PageItems)
            {
                keyValuePair.Value.RestoreTouchableState();
            }
        }

        protected virtual void BuyItem(AbstractSlotStoreItem item, SlotStoreItemInfo itemInfo)
        {
            item.PostItemStateMachineEvent("win");
        }

        protected virtual void UpdatePageItemState(AbstractSlotStoreItem item, SlotStoreItemInfo itemInfo)
        {
            UpdateAvailabilityToBuy(item, itemInfo);
            UpdateItemPrice(item, itemInfo);
        }

        protected virtual void UpdateItemPrice(AbstractSlotStoreItem item, SlotStoreItemInfo itemInfo)
        {
            item.SetPriceText(itemInfo.ItemPrice.ToCommaSeparatedString());
        }

        protected abstract AbstractSlotStoreItem GetNextItem(AbstractNode rootSceneObject, int iteration);

        protected virtual void InitPageItems(AbstractNode rootSceneObject)
        {
            // Starts at -1 so the pre-increment hands index 0 to the first GetNextItem call; the
            // loop stops at the first null, so a subclass must return null after its last item.
            // Dictionary.Add throws if two items share an Id.
            var iteration = -1;
            AbstractSlotStoreItem item;
            while ((item = GetNextItem(rootSceneObject, ++iteration)) != null)
            {
                item.SubscribeItemClickAction(item, OnItemClicked);
                PageItems.Add(item.Id, item);
            }
        }

        protected virtual void OnItemClicked(AbstractSlotStoreItem pageItem)
        {
            ItemClicked?.Invoke(PageId, pageItem.Id);
        }

        protected virtual void UpdateAvailabilityToBuy(AbstractSlotStoreItem item, SlotStoreItemInfo itemInfo)
        {
            // CanNotBuy posts "dis" but still makes the item touchable, so its clicks still reach
            // ItemClicked; CanBuy and WasBought leave touchability as it is, and any other state
            // posts nothing.
            if (itemInfo.ItemState == StoreItemState.CanNotBuy)
            {
                item.PostItemStateMachineEvent("dis");
                item.SetItemTouchable(true);
            }
            else if (itemInfo.ItemState == StoreItemState.CanBuy)
            {
                item.PostItemStateMachineEvent("up");
            }
            else if (itemInfo.ItemState == StoreItemState.WasBought)
            {
                item.PostItemStateMachineEvent("static");
            }
        }

        public void Dispose()
        {
            // Repeated calls return here, so the click handlers are unsubscribed only once.
            if (_disposed)
            {
                return;
            }

            Dispose(!_disposed);
            _disposed = true;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                PageItems.Values.ForEach(item => { item.UnsubscribeItemClickAction(); });
            }
        }
    }
}
