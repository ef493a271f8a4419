/*
 * Weak reference that remembers its target's text, refreshing it on each ToString while the target
 * lives and returning the last captured text after collection.
 */
using System;

namespace Monosyne.Utils
{
    public class WeakReferenceWithName : WeakReference
    {
        private string _targetToString;

        public WeakReferenceWithName(object target) : base(target)
        {
            _targetToString = target.ToString();
        }

        public override string ToString()
        {
            if (IsAlive)
            {
                _targetToString = Target.ToString();
            }

            return _targetToString;
        }
    }
}
