using System.Collections.Generic;

namespace Monosyne.Utils
{
    public class RefComparer : IEqualityComparer<WeakReferenceWithName>
    {
        public bool Equals(WeakReferenceWithName x, WeakReferenceWithName y)
        {
            return x.Target == y.Target;
        }

        public int GetHashCode(WeakReferenceWithName obj)
        {
            return obj.GetHashCode();
        }
    }
}
