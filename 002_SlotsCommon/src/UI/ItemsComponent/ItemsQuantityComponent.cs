/*
 * Keeps a one-to-one map from keys to UI items and reads or writes an integer quantity on them
 * through the two delegates given at construction, so the class never touches the item type
 * itself.
 */
namespace Slots.Common.UI.ItemsComponent
{
    using Slots.Common.Utils;
    using System;
    using System.Collections.Generic;

    public class ItemsQuantityComponent<TT, TI>
    {
        private readonly Dictionary<TT, TI> _itemsHash;

        private readonly Action<TI, int> _updateItemValueAction;

        private readonly Func<TI, int> _getItemValueFunc;

        public ItemsQuantityComponent(Action<TI, int> updateItemValueAction, Func<TI, int> getItemValueFunc)
        {
            _itemsHash = new Dictionary<TT, TI>();
            _updateItemValueAction = updateItemValueAction;
            _getItemValueFunc = getItemValueFunc;
        }

        public void AddItem(TT type, TI item)
        {
            // Both a repeated key and an item already stored under another key are ignored;
            // ContainsValue scans every entry.
            if (_itemsHash.ContainsKey(type) || _itemsHash.ContainsValue(item)) return;

            _itemsHash.Add(type, item);
        }

        public void SetItemQuantity(TT type, int quantity)
        {
            _itemsHash.TryGetValue(type, out var item);
           
            // An unknown key leaves item at its default, so for reference types nothing is
            // updated.
            if(item != null)
                _updateItemValueAction.Invoke(item, quantity);
        }

        public void SetAllItemsQuantity(int quantity)
        {
            _itemsHash.Keys.ForEach(t => SetItemQuantity(t, quantity));
        }

        public int GetItemQuantity(TT type)
        {
            _itemsHash.TryGetValue(type, out var item);
            
            if (item == null)
                return 0;

            return _getItemValueFunc.Invoke(item);
        }
    }
}
