/*
 * Groups back-navigation handlers behind one handler, so they can be registered on the stack as a
 * single entry.
 */
using System.Collections.Generic;
using System.Linq;

namespace Slots.Common.Navigation
{
    public class NavigationBackSupportCollection : INavigationBackSupport
    {
        private readonly List<INavigationBackSupport> _collection = new List<INavigationBackSupport>();

        public void Register(INavigationBackSupport obj)
        {
            _collection.Add(obj);
        }

        public void UnRegister(INavigationBackSupport obj)
        {
            _collection.Remove(obj);
        }

        public bool OnNavigateBack()
        {
            // Asks handlers in registration order and stops at the first that returns true; an
            // empty collection returns false.
            return _collection.Any(obj => obj.OnNavigateBack());
        }

        public void Clear()
        {
            _collection.Clear();
        }
    }
}
