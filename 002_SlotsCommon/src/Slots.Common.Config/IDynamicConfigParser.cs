/*
 * Parses config text into an untyped dictionary keyed by object.
 */
using System.Collections.Generic;

namespace Slots.Common.Config
{
    public interface IDynamicConfigParser
    {
        Dictionary<object, object> Parse(string config);
    }
}
