/*
 * Fans a call out to several analytics implementations. Subclasses pass a delegate to RunAction,
 * which applies it over the instances given at construction.
 */
using System.Collections.Generic;
using Slots.Common.Utils;

namespace Slots.Common.Analytics {
    public abstract class AbstractAnalytics<T>
    {
        private readonly IEnumerable<T> _instances;

        protected AbstractAnalytics(IEnumerable<T> instances)
        {
            this._instances = instances;
        }

        protected void RunAction(System.Action<T> act)
        {
            _instances.ForEach(act);
        }
    }
}
