// Stand-in for Monosyne's extension helpers (Monosyne.Ext): the first element of a sequence, if it has one.
using System.Collections.Generic;

namespace Monosyne.Ext
{
    public static class FirstElementExtensions
    {
        public static bool TryGetFirstElement<T>(this IEnumerable<T> items, out T first)
        {
            foreach (var item in items)
            {
                first = item;
                return true;
            }

            first = default;
            return false;
        }
    }
}
