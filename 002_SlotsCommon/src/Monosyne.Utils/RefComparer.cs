/*
 * Compares weak references by the identity of their current targets and hashes with
 * RuntimeHelpers.GetHashCode, so any Equals or GetHashCode overrides on the targets are ignored.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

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
            return RuntimeHelpers.GetHashCode(obj.Target);
        }
    }
}
