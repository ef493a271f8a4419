/*
 * Keeps at most one progress item per bet value, keyed by the exact double bet. A bet's progress
 * is stored, read back, tested against ProgressSize and dropped by that same value.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot261.SpinProgress
{
    /// <summary>
    /// The spin progress of each bet; a bet's progress is completed when it reaches the progress size.
    /// </summary>
    public class Slot261SpinProgressModel
    {
        private readonly Dictionary<double, Slot261SpinProgressItemModel> _items = new Dictionary<double, Slot261SpinProgressItemModel>();

        public Slot261SpinProgressModel(int progressSize)
        {
            ProgressSize = progressSize;
        }

        public int ProgressSize { get; protected set; }

        public void Set(Slot261SpinProgressItemModel item)
        {
            // Any earlier item for the same bet value is replaced, so Set both adds and updates.
            _items[item.BetValue] = item;
        }

        public Slot261SpinProgressItemModel Get(double betValue)
        {
            // An unknown bet gets a fresh item with zero progress and no sticky icons; it is not
            // stored until Set is called with it.
            return _items.TryGetValue(betValue, out var item) ? item : new Slot261SpinProgressItemModel(betValue, 0, new List<TelmeRia.Core.BaseGame.IconIndex>());
        }

        public bool IsCompleted(double betValue)
        {
            // An unknown bet is never completed; with ProgressSize 10, progress 10 or 12 completes
            // and 9 does not.
            return _items.TryGetValue(betValue, out var item) && item.ProgressValue >= ProgressSize;
        }

        public void Remove(double betValue)
        {
            _items.Remove(betValue);
        }
    }
}
