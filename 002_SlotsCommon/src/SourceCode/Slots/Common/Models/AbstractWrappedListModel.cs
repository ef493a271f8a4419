/*
 * Exposes a list as a Monosyne MVC model: subclasses map an MVC index to a list position, and the
 * model answers type queries and raises change notifications through that mapping. Callers see a
 * read-only view, which Update replaces together with the list.
 */
using System.Collections.Generic;
using Monosyne.MVC;

namespace Slots.Common.Models
{
    public abstract class AbstractWrappedListModel<T> : AbstractModel
    {
        private List<T> _dataList;
        public IReadOnlyCollection<T> DataList { get; private set; }
        protected List<T> DataListInternal
        {
            private set
            {
                _dataList = value;
                // The wrapper is rebuilt on each assignment so DataList never shows a replaced
                // list; a null list throws here.
                DataList = _dataList.AsReadOnly();
            }

            get => _dataList;
        }

        public AbstractWrappedListModel(List<T> dataList)
        {
            DataListInternal = dataList;
        }

        public int IndexOf(T item)
        {
            return DataListInternal.IndexOf(item);
        }

        protected abstract int GetLinearIndex(Index index);

        public override System.Type TypeRole(Index index)
        {
            var linearIndex = GetLinearIndex(index);
            // Positions past the end yield null instead of throwing.
            if (linearIndex >= DataListInternal.Count) return null;
            var element = DataListInternal[linearIndex];
            return element?.GetType();
        }

        public void Invalidate(Monosyne.MVC.Index index)
        {
            OnDataChanged(index, index, 0);
        }

        public void Invalidate(T item)
        {
            // An item that is not found falls back to position 0, so the first entry is
            // invalidated.
            int index = 0;
            for (int i = 0; i < DataListInternal.Count; i++)
            {
                var element = DataListInternal[i];
                if (EqualityComparer<T>.Default.Equals(item, element))
                {
                    index = i;
                    break;
                }
            }

            // With RowsCount 3, position 7 gives row 2, column 1.
            var idx = Index(index / RowsCount, index % RowsCount);
            OnDataChanged(idx, idx, 0);
        }

        public void Update(List<T> data)
        {
            DataListInternal = data;
            base.Invalidate(0);
        }

        public override Monosyne.MVC.Index Index(int row, int column)
        {
            return new Monosyne.MVC.Index(this, row, column);
        }

    }
}
