/*
 * Defines store item records and a persisted list of per-item state. The list is read from
 * key-value storage once, under the prefix plus a fixed suffix. Changes are made in memory and set
 * a dirty flag only when a value actually differs. Flush writes the list back only while that flag
 * is set, either when called directly or when a setter is passed flush as true.
 */
using System.Collections.Generic;
using Slots.Common.DeviceInfo;

namespace TelmeRia.Slot.Slot.Slot185.FarmMarket
{
    public class SlotStoreItemInfo
    {
        public int ItemId;
        public int ItemPrice;
        public StoreItemState ItemState;
        public bool ChangeOfStateWasShown;
    }

    public class SlotStoreItemsStorage
    {
        private readonly IKeyValueStorage _storage;
        private readonly string _keyPrefix;
        private readonly List<StoreItemInfo> _storeItemsInfo;
        private bool _haveChangesToStore;

        private const string StoreItemsKey = "_STORE_ITEMS_LIST";

        public SlotStoreItemsStorage(string keyPrefix, IKeyValueStorage storage)
        {
            _storage = storage;
            _keyPrefix = keyPrefix;

            _storeItemsInfo = _storage.Get(keyPrefix + StoreItemsKey, new List<StoreItemInfo>());
        }

        public StoreItemInfo GetStoreItemInfo(int id, int pageId)
        {
            // Entries are matched by ItemId alone; pageId is used only when a new entry is
            // created, so equal ids on two pages share one entry.
            var result = _storeItemsInfo.Find(x => x.ItemId == id);

            if (result == null)
            {
                // A missing entry is created with State -1 and added to the list, but creating it
                // does not mark the list dirty.
                result = new StoreItemInfo {
                    ItemId = id,
                    PageId = pageId,
                    State = -1
                };

                _storeItemsInfo.Add(result);
            }

            return result;
        }

        public void SaveStoreItemInfo(StoreItemInfo storeItemInfo, bool flush = false)
        {
            var itemData = GetStoreItemInfo(storeItemInfo.ItemId, storeItemInfo.PageId);

            // The flag stays true once set, so earlier unflushed changes are still written on the
            // next Flush.
            _haveChangesToStore =
                _haveChangesToStore || itemData.State != storeItemInfo.State || itemData.StateWasShowed != storeItemInfo.StateWasShowed;

            itemData.State = storeItemInfo.State;
            itemData.StateWasShowed = storeItemInfo.StateWasShowed;

            FlushIfNeeded(flush);
        }

        public void SetItemState(int id, int pageId, int state, bool flush = false)
        {
            var data = GetStoreItemInfo(id, pageId);
            _haveChangesToStore = _haveChangesToStore || (data.State != state);
            data.State = state;

            FlushIfNeeded(flush);
        }

        public void SetItemStateWasShowed(int id, int pageId, bool stateWasShowed, bool flush = false)
        {
            var data = GetStoreItemInfo(id, pageId);
            _haveChangesToStore = _haveChangesToStore || (data.StateWasShowed != stateWasShowed);
            data.StateWasShowed = stateWasShowed;

            FlushIfNeeded(flush);
        }

        public void ClearStorage()
        {
            _storeItemsInfo.Clear();
            // Forces the dirty flag so that the now-empty list is written even when nothing else
            // changed.
            _haveChangesToStore = true;
            Flush();
        }

        public void Flush()
        {
            if (!_haveChangesToStore)
            {
                return;
            }

            // The whole list is written under one key, and the flag is cleared only after Put
            // returns.
            _storage.Put(_keyPrefix + StoreItemsKey, _storeItemsInfo);
            _haveChangesToStore = false;
        }

        private void FlushIfNeeded(bool flush)
        {
            if (flush)
            {
                Flush();
            }
        }
    }

    public class StoreItemInfo
    {
        public int ItemId;
        public int PageId;
        public int State;
        public bool StateWasShowed;
    }
}
