/*
 * Keeps a panel's items in the order they were added and drives their subscriptions. Toggling
 * IsEnabled subscribes or unsubscribes every item, and removing an item or disposing the panel
 * unsubscribes it. AddItem does not subscribe, so callers subscribe an item before adding it, as
 * the default builder does.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot
{
    using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>The jackpot panel: holds its items, subscribed to their jackpots while the panel is enabled.</summary>
    public class JackpotPanel<T> : IJackpotPanel<T>
        where T : IJackpotItemListener
    {
        private readonly List<T> _items = new List<T>();
        private bool _isEnabled = true;

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                // Setting the current value again does nothing, so a repeated true never
                // subscribes the items twice.
                if (_isEnabled == value)
                {
                    return;
                }

                _isEnabled = value;
                foreach (var item in _items)
                {
                    if (value)
                    {
                        item.Subscribe();
                    }
                    else
                    {
                        item.Unsubscribe();
                    }
                }
            }
        }

        public IReadOnlyList<T> Items => _items;

        /// <summary>
        /// The index is a position in the list, not a jackpot id, and an index out of range throws.
        /// </summary>
        public T this[int id] => _items[id];

        public T GetItem(Func<T, bool> func)
        {
            return _items.FirstOrDefault(func);
        }

        public void AddItem(T item)
        {
            _items.Add(item);
        }

        public void RemoveItem(T item)
        {
            // Only an item that was actually in the panel is unsubscribed.
            if (_items.Remove(item))
            {
                item.Unsubscribe();
            }
        }

        public void Dispose()
        {
            foreach (var item in _items)
            {
                item.Unsubscribe();
            }

            _items.Clear();
        }
    }
}
