/*
 * Returns the given list of bundle ids as a sequence sorted in priority order.
 */
using System.Collections.Generic;

namespace Slots.Common.RemoteResource.Assets.Logic
{
    public interface IRemoteAssetsPackagesPrioritization
    {
        IEnumerable<string> Sort(IList<string> bundleIds);
    }
}
