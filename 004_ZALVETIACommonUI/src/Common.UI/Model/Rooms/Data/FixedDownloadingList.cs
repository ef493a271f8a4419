/*
 * A bounded list of download entries that keeps at most one entry per icon and drops the oldest
 * entry once MaxCapacity is exceeded. Only Add enforces these rules; Insert and the indexer setter
 * write straight to the inner list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ZALVETIA.Common.UI.Model.Rooms.Data
{
    internal class FixedDownloadingList<T> : IList<T> where T : DownloadData
    {
        private readonly List<T> _downloadQueue;

        public int MaxCapacity { get; }

        public FixedDownloadingList(int fixedSizeList)
        {
            _downloadQueue = new List<T>();
            MaxCapacity    = fixedSizeList;
        }

        public void Add(T icon)
        {
            // Entries match by their Icon. If icon is null, the predicate is false for every entry
            // and nothing is removed.
            var existingIcon = this.FirstOrDefault(x => icon != null && x.Icon == icon.Icon);
            if (existingIcon != null)
            {
                // A different entry for the same icon is cancelled before removal, so its older
                // download stops. Adding the same object again just moves it to the end without
                // cancelling.
                if (existingIcon != icon) existingIcon.TokenSource.Cancel();
                _downloadQueue.Remove(existingIcon);
            }

            // This check runs after the old entry was removed. Adding an entry with SlotId 0
            // therefore clears that icon's pending download without queuing a new one.
            if (icon == null || icon.SlotId == 0)
                return;

            _downloadQueue.Add(icon);

            // The head entry is removed without cancelling its token. For example, with
            // MaxCapacity 3 and a fourth entry added, the first one added is dropped.
            if (Count > MaxCapacity) _downloadQueue.Remove(this.First());
        }


        public int Count => _downloadQueue.Count;

        public bool IsReadOnly => false;

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _downloadQueue.GetEnumerator();
        }

        public void Clear()
        {
            _downloadQueue.Clear();
        }

        public bool Contains(T item)
        {
            return _downloadQueue.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            _downloadQueue.CopyTo(array, arrayIndex);
        }

        public bool Remove(T item)
        {
            return _downloadQueue.Remove(item);
        }

        public int IndexOf(T item)
        {
            return _downloadQueue.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            _downloadQueue.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            _downloadQueue.RemoveAt(index);
        }

        public T this[int index]
        {
            get => _downloadQueue[index];
            set => _downloadQueue[index] = value;
        }
    }
}
