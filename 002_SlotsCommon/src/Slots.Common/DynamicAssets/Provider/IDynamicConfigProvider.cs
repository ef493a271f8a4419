/*
 * Asynchronously fetches dynamic-asset configuration by asset id and name. It returns either one
 * object of type T or a dictionary with value-type keys and enum values, and both calls take an
 * optional cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.DynamicAssets.Provider
{
    public interface IDynamicConfigProvider
    {
        Task<T> GetDynamicAssetsConfigAsync<T>(string assetId, string assetName, CancellationToken token = default);

        Task<IDictionary<TKey, TValue>> GetDynamicAssetsKeyValueConfigAsync<TKey, TValue>(string assetId, string assetName, CancellationToken token = default)
            where TKey : struct
            where TValue : System.Enum;
    }
}
