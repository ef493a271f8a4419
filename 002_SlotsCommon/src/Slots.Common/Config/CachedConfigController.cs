using System.Threading.Tasks;
using Slots.Common.DeviceInfo;

namespace Slots.Common.Config
{
    /// <summary>
    /// Keeps the last event-stream config that the server gave in the consistent storage, so that the next start
    /// can use it before the server answers; registering reads it once, and later loads wait for that read.
    /// </summary>
    public class CachedConfigController : ICachedConfigController
    {
        private const string CachedConfigKey = "CachedEventStreamConfig";

        private readonly IConsistentKeyValueStorage _storage;
        private readonly object _sync = new object();
        private Task<string> _cachedConfig;

        public CachedConfigController(IConsistentKeyValueStorage storage)
        {
            _storage = storage;
        }

        public Task CacheConfigAsync(string config)
        {
            if (string.IsNullOrEmpty(config))
                return Task.CompletedTask;

            lock (_sync)
            {
                _storage.Set(CachedConfigKey, config);
                _cachedConfig = Task.FromResult(config);
            }

            return Task.CompletedTask;
        }

        public Task<string> LoadCachedConfig()
        {
            RegisterConfigAsync();
            return _cachedConfig;
        }

        public void RegisterConfigAsync()
        {
            lock (_sync)
            {
                if (_cachedConfig == null)
                    _cachedConfig = Task.Run(() => _storage.Get(CachedConfigKey));
            }
        }
    }
}
