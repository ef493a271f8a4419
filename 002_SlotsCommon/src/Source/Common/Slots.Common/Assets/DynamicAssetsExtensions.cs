/*
 * Tries the asset keys in order with one async lookup and returns the first result that succeeds.
 * A failure moves on to the next key, except on the last key, where the exception is rethrown. If
 * the given token is cancelled, it returns default instead of throwing.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Helpers;

namespace Slots.Common.Assets
{
    public static class DynamicAssetsExtensions
    {
        public static async Task<T> TryForAssetKeysAsync<T>(Func<string, Task<T>> func, string[] assetKeys, CancellationToken token)
        {
            // Last() throws InvalidOperationException on an empty array before any lookup runs.
            // Keys compare by value, so with ["a","b","a"] a failure on the first "a" is rethrown
            // without trying "b".
            var lastKey = assetKeys.Last();
            foreach (var key in assetKeys)
            {
                try
                {
                    return await func(key).WithCancellation(token);
                }
                catch (OperationCanceledException) when (token.IsCancellationRequested)
                {
                    return default;
                }
                catch (Exception)
                {
                    if (key == lastKey)
                    {
                        throw;
                    }

                    continue;
                }
            }

            throw new InvalidOperationException($"Unable to get asset for keys: {string.Join(",", assetKeys)}");
        }
    }
}
