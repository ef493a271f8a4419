/*
 * Async contract that fetches bundles for a sequence of bundle ids and returns a sequence of
 * responses.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.Bundle;

namespace Slots.Common.API
{
    public interface IBundlesApi
    {
        Task<IEnumerable<BundleResponse>> GetBundlesAsync(IEnumerable<long> bundleIds);
    }
}
