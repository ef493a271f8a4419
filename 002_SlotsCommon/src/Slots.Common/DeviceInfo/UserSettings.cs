/*
 * Reads and writes the user's settings through the injected key-value storage, mostly under keys
 * equal to the property names (via nameof), so renaming a property changes the key it reads and
 * leaves the old value behind. Plain flags are stored directly with a default for a missing key.
 * Sign-in records go through the private Set, so assigning null deletes the key. Package and URL
 * records use a fixed prefix joined to the file name or URL.
 */
namespace Slots.Common.DeviceInfo
{
    using System;
    using Slots.Common.Authentication.Flow;
    using Slots.Common.Authentication.OneConnect;
    using Slots.Common.Authentication.SocialNetwork;

    /// <summary>The user's settings and sign-in records, kept in the key-value storage across runs.</summary>
    public class UserSettings
    {
        /// <summary>
        /// Each prefix is joined to a file name or URL, so every package or URL gets its own key;
        /// for example, fileName "a.zip" gives the keys "package_url_a.zip" and
        /// "package_file_a.zip".
        /// </summary>
        private const string PackageUrlKey = "package_url_";
        private const string PackageFileKey = "package_file_";
        private const string UrlModifiedKey = "url_last_modified_";

        private readonly IKeyValueStorage _storage;
        /// <summary>
        /// Null until FirstLobbyRun is first read, then caches the answer for this instance, so
        /// every later read in the same run returns the same value even though the stored flag has
        /// already been set.
        /// </summary>
        private bool? _firstLobbyRun;

        public UserSettings(IKeyValueStorage storage)
        {
            _storage = storage;
        }

        public event Action<bool> SoundsEnabledChanged;

        /// <summary>This installation's id, made on first use.</summary>
        public string Guid
        {
            get
            {
                // The key is "Guid"; if the stored id is missing or empty, a new GUID is generated
                // and stored, so every later read returns that one.
                var guid = _storage.Get<string>(nameof(Guid));
                if (string.IsNullOrEmpty(guid)) _storage.Put(nameof(Guid), guid = System.Guid.NewGuid().ToString());
                return guid;
            }
        }

        public bool SoundsEnabled
        {
            // A setting that was never stored reads as true.
            get => _storage.Get(nameof(SoundsEnabled), true);
            set
            {
                // Assigning the current value writes nothing and raises no event; only a real
                // change is stored and then announced.
                if (SoundsEnabled == value) return;
                _storage.Put(nameof(SoundsEnabled), value);
                SoundsEnabledChanged?.Invoke(value);
            }
        }

        public bool NotificationsEnabled
        {
            get => _storage.Get(nameof(NotificationsEnabled), true);
            set => _storage.Put(nameof(NotificationsEnabled), value);
        }

        /// <summary>True in the run in which the lobby is opened for the first time on this device.</summary>
        public bool FirstLobbyRun
        {
            get
            {
                if (_firstLobbyRun == null)
                {
                    // On the very first read the flag is absent, so Get returns false and the
                    // answer is true; the flag is then stored as true, so a new instance in a
                    // later run answers false.
                    _firstLobbyRun = !_storage.Get(nameof(FirstLobbyRun), false);
                    _storage.Put(nameof(FirstLobbyRun), true);
                }
                return _firstLobbyRun.Value;
            }
        }

        /// <summary>
        /// These record properties use Set, so assigning null removes the key instead of storing a
        /// null value.
        /// </summary>
        public string AuthenticationGuid { get => Get<string>(nameof(AuthenticationGuid)); set => Set(nameof(AuthenticationGuid), value); }

        public string SaAccountId { get => Get<string>(nameof(SaAccountId)); set => Set(nameof(SaAccountId), value); }

        public bool MigratedAppleUserInfoRecords { get => _storage.Get(nameof(MigratedAppleUserInfoRecords), false); set => _storage.Put(nameof(MigratedAppleUserInfoRecords), value); }

        public AppleUserInfo AppleUserInfo { get => Get<AppleUserInfo>(nameof(AppleUserInfo)); set => Set(nameof(AppleUserInfo), value); }

        public GoogleUserInfo GoogleUserInfo { get => Get<GoogleUserInfo>(nameof(GoogleUserInfo)); set => Set(nameof(GoogleUserInfo), value); }

        public OneConnectUserInfo OneConnectUserInfo { get => Get<OneConnectUserInfo>(nameof(OneConnectUserInfo)); set => Set(nameof(OneConnectUserInfo), value); }

        public SocialNetworkUserInfo SocialNetworkUserInfo { get => Get<SocialNetworkUserInfo>(nameof(SocialNetworkUserInfo)); set => Set(nameof(SocialNetworkUserInfo), value); }

        /// <summary>Records where a package was downloaded from, and the local file it is kept in.</summary>
        public void SetPackageUrl(string fileName, string url)
        {
            _storage.Put(PackageUrlKey + fileName, url);
            // Stores the file name under its own key, so GetPackageLocalFileName returns the same
            // name once SetPackageUrl has run for it, and null before that.
            _storage.Put(PackageFileKey + fileName, fileName);
        }

        public string GetPackageUrl(string fileName) => _storage.Get<string>(PackageUrlKey + fileName);

        public string GetPackageLocalFileName(string fileName) => _storage.Get<string>(PackageFileKey + fileName);

        public void SetUrlLastModifiedTime(string url, DateTimeOffset time) => _storage.Put(UrlModifiedKey + url, time);

        /// <summary>
        /// A URL with no recorded time gives DateTimeOffset.MinValue.
        /// </summary>
        public DateTimeOffset GetUrlLastModifiedTime(string url) => _storage.Get(UrlModifiedKey + url, DateTimeOffset.MinValue);

        private T Get<T>(string key) where T : class => _storage.Get<T>(key);

        /// <summary>Stores the value; null removes it.</summary>
        private void Set<T>(string key, T value) where T : class
        {
            if (value == null) _storage.Remove(key);
            else _storage.Put(key, value);
        }
    }
}
