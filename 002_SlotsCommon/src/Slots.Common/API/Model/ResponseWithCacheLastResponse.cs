/*
 * Exposes the value of the cached last response, or default(T) when nothing is cached.
 */
namespace Slots.Common.API.Model
{
    public class ResponseWithCacheLastResponse<T> : ResponseWithCache<T>
    {
        public ResponseWithCacheLastResponse(int cacheTimeout = 5) : base(cacheTimeout)
        {
        }

        public T LastResponseValue => LastResponse == null
            ? default(T)
            : LastResponse.Item1;
    }
}
