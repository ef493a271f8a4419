/*
 * Persists the user agent string in key-value storage under one fixed key. After a new install or
 * a version update the getter returns an empty string. That makes UserAgentProvider fetch a fresh
 * value and write it back through the setter.
 */
using System.Net.Http;
using ApiCommunication.API.Infra;
using ApiCommunication.Network;
using Core.Http;
using Slots.Common.DeviceInfo;
using XLog;

namespace Slots.Common.Utils.Http
{
    public class UserAgentCache : IUserAgentCache
    {
        private const string UserAgentCacheKey = "UserAgentCacheKey";
        private readonly IConsistentKeyValueStorage _storage;
        private readonly VersionUpdateStatus _versionUpdateStatus;

        public UserAgentCache(IConsistentKeyValueStorage storage, VersionUpdateStatus versionUpdateStatus)
        {
            _storage = storage;
            _versionUpdateStatus = versionUpdateStatus;
        }

        public string UserAgent
        {
            get
            {
                // Storage is read only when the install is neither new nor just updated.
                if (IsNewInstall() == false)
                {
                    return _storage.Get(UserAgentCacheKey);
                }

                return string.Empty;
            }
            // Writes unconditionally, including during a new install or right after an update.
            set => _storage.Set(UserAgentCacheKey, value);
        }

        private bool IsNewInstall()
        {
            return _versionUpdateStatus.WasUpdated || _versionUpdateStatus.NewInstall;
        }
    }
}
