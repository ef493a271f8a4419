/*
 * Saves a config string and reads it back asynchronously, plus a separate registration call.
 */
using System.Threading.Tasks;

namespace Slots.Common.Config
{
    public interface ICachedConfigController
    {
        Task CacheConfigAsync(string config);
        Task<string> LoadCachedConfig();
        void RegisterConfigAsync();
    }
}
