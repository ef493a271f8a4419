/*
 * Steps forward or backward through a list with wrap-around and exposes the element at the cursor
 * as Current. The cursor starts before the list, at index -1, unless a start index inside the list
 * is given.
 */
using System;
using System.Collections.Generic;

namespace Slots.Common.Utils
{
    public class CircularIterator<T>
    {
        public T Current { get; private set; }
        
        private readonly IList<T> _list;
        private int _index;
        /// <summary>
        /// Captured once in the constructor, so the list's length is treated as fixed.
        /// </summary>
        private readonly int _lastIndex;

        public CircularIterator(IList<T> list, int startIndex = -1)
        {
            _list = list;
            _index = -1;
            _lastIndex = _list.Count - 1;
            if (startIndex >= 0 && startIndex <= _lastIndex)
            {
                _index = startIndex;
                Current = _list[_index];
            }
        }

        public bool MoveNext()
        {
            if (_lastIndex < 0)
            {
                return false;
            }
            // With three items, index 2 wraps to 0; from the initial -1, MoveNext lands on 0.
            if (_index == _lastIndex)
            {
                _index = 0;
            }
            else
            {
                _index++;
            }
            Current = _list[_index];
            return true;
        }

        public bool MovePrev()
        {
            if (_lastIndex < 0)
            {
                return false;
            }
            // Also covers the initial -1, so the first MovePrev lands on the last item.
            if (_index <= 0)
            {
                _index = _lastIndex;
            }
            else
            {
                _index--;
            }
            Current = _list[_index];
            return true;
        }

        public void ForEach(Action<T> action)
        {
            // Visits every item from index 0 and ignores the cursor.
            foreach (var item in _list)
            {
                action(item);
            }
        }

        public void Reset()
        {
            _index = -1;
            Current = default;
        }
    }
}
