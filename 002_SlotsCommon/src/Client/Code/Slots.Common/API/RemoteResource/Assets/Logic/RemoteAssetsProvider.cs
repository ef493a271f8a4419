/*
 * Loads the remote assets map and turns it into lookup tables: packages, their sorted versions,
 * the newest version of each, and bundle groups. The map comes from the key-value cache when it
 * can, or else from an HTTP download. InitializeAsync must finish before the lookup methods are
 * used, since they read those tables and most index them directly, throwing for an unknown id.
 * ProcessAssetsMap is the one place that fills the tables, and it clears them first, so nothing
 * from an earlier map survives. ResolveUri and SetLastVersion build download URLs from package id,
 * version, optional localization and the binary flag, which picks the file extension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core;
using Core.Http;
using Slots.Common.DeviceInfo;
using Newtonsoft.Json;
using RemoteResources;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Network;
using Slots.Common.RemoteResource.Assets.Model;
using System.Threading.Tasks;
using XLog;

namespace Slots.Common.RemoteResource.Assets.Logic
{
    public class RemoteAssetsProvider : IRemoteAssetsProvider
    {
        private const string AssetsFileName = "assets.json";
        private const string AssetsFolderName = "AssetsVersion";
        private const string PackageName = "package";

        /// <summary>
        /// Placeholders kept as literal text inside built paths; nothing here formats them, they
        /// travel inside the path given to IUriResolver.ResolveAssets.
        /// </summary>
        private const string ResolutionPlace = "{0}";
        private const string LocalizationPlace = "{1}";
        private const string Slash = "/";

        private static readonly Logger Log = LogManager.Default.GetLogger("RemoteAssetsProvider");
        private readonly IUriResolver _uriResolver;
        private readonly IHttpService _httpService;
        private readonly DownloadAssetsInfo _downloadAssetsSettings;

        private readonly IKeyValueStorage _settingsStorage;
        private readonly IRemoteResourceCacheIdProvider _resourceCacheIdProvider;
        private readonly IRemoteAssetsErrorsEventStream _eventStream;

        /// <summary>
        /// Set by InitializeAsync only on the download path; DownloadAssetsMap uses it for the
        /// request and for error reports.
        /// </summary>
        private string _assetsMapUrl;

        /// <summary>
        /// Keyed both by group id and by every package id; its lists share the package instances
        /// stored in _packages.
        /// </summary>
        private readonly Dictionary<string, List<RemoteAssetsPackage>> _groups;
        private readonly Dictionary<string, RemoteAssetsPackage> _packages;
        /// <summary>
        /// Versions per package id, sorted ascending by ValidateVersions, so the last entry is the
        /// newest.
        /// </summary>
        private readonly Dictionary<string, PackageVersion[]> _versions;
        private readonly Dictionary<string, PackageVersion> _lastVersions;

        public bool IsInitialized { get; private set; }

        public RemoteAssetsProvider(
            IUriResolver uriResolver,
            IHttpService httpService,
            DownloadAssetsInfo downloadAssetsSettings,
            IKeyValueStorage settingsStorage,
            IRemoteResourceCacheIdProvider resourceCacheIdProvider,
            IRemoteAssetsErrorsEventStream eventStream)
        {
            _uriResolver = uriResolver;
            _httpService = httpService;
            _downloadAssetsSettings = downloadAssetsSettings;
            _settingsStorage = settingsStorage;
            _resourceCacheIdProvider = resourceCacheIdProvider;
            _eventStream = eventStream;

            _groups = new Dictionary<string, List<RemoteAssetsPackage>>();
            _packages = new Dictionary<string, RemoteAssetsPackage>();
            _versions = new Dictionary<string, PackageVersion[]>();
            _lastVersions = new Dictionary<string, PackageVersion>();
        }

        /// <summary>
        /// Returns remote resource copy by bundle id
        /// </summary>
        public List<RemoteAssetsPackage> GetRemoteResources(string bundleId)
        {
            // Clones are returned so callers such as SetLastVersion can change Version and URL
            // without touching stored packages; when the id matches nothing, the out variable
            // stays null and null is returned.
            if (_groups.TryGetValue(bundleId, out var packages))
            {
                packages = packages.Select(r => r.Clone()).ToList();
            }
            else if (_packages.ContainsKey(bundleId))
            {
                packages = new List<RemoteAssetsPackage>(1) {_packages[bundleId].Clone()};
            }
            return packages;
        }

        public List<PackageVersion> GetVersions(string id)
        {
            // ToList builds a new list, so callers can't reorder the stored array through it.
            return _versions[id].ToList();
        }

        public PackageVersion GetLastVersion(string id)
        {
            return _lastVersions[id];
        }

        public string GetLocalization(string id)
        {
            return _packages[id].Localization;
        }

        public PackageVersion GetVersion(string id, string version)
        {
            // Compares the exact string, so "1.0" does not match "1.0.0".
            foreach (var v in _versions[id])
            {
                if (v.Version == version)
                    return v;
            }
            return null;
        }

        public void SetLastVersion(RemoteAssetsPackage package)
        {
            var id = package.PackageId;
            // Throws KeyNotFoundException for a package id absent from the loaded map.
            var lastVersion = _lastVersions[id].Version;
            package.Version = lastVersion;
            package.SetUrl(ResolveUri(package));
        }

        public string ResolveUri(RemoteAssetsPackage package)
        {
            // e.g. id "slots", version "2.0", localization "en", not binary gives
            // "slots/2.0/{0}/en/package.zip"; without localization the segment is dropped, giving
            // "slots/2.0/{0}/package.zip".
            if (!string.IsNullOrEmpty(package.Localization))
            {
                return _uriResolver.ResolveAssets(GetAbsolutePath(package.PackageId, package.Version, ResolutionPlace, package.Localization, GetPackageFileName(package.Flags)));
            }
            else
            {
                return _uriResolver.ResolveAssets(GetAbsolutePath(package.PackageId, package.Version, ResolutionPlace, GetPackageFileName(package.Flags)));
            }
        }

        public Dictionary<string, List<RemoteAssetsPackage>> GetRemoteGroupPackages()
        {
            // Returns the live dictionary, not a copy, so edits by the caller change what
            // GetRemoteResources later finds.
            return _groups;
        }

        /// <summary>
        ///     Initializes provider via downloading assets map
        /// </summary>
        public async Task<bool> InitializeAsync()
        {
            // The cached map is used unless it is missing, the cache id has increased, or it fails
            // processing; in each of those cases the map is downloaded.
            if (InitializeCachedAssetsMap())
            {
                IsInitialized = true;
                return true;
            }
                
            // e.g. RemoteAssetsVersion 3.1 gives "AssetsVersion/3.1/{0}/{1}/assets.json" before
            // resolution.
            var uri = GetAbsolutePath(AssetsFolderName, _downloadAssetsSettings.RemoteAssetsVersion.ToString(), ResolutionPlace, LocalizationPlace, AssetsFileName);
            var resolvedUri = _uriResolver.ResolveAssets(uri);
            _assetsMapUrl = _uriResolver.GetUniqueUrl(resolvedUri);

            // Download, parse and processing errors propagate, so this method either returns true
            // or throws; the map is cached only after it was processed without error.
            var assets = await DownloadAssetsMap().ConfigureAwait(false);
            ProcessAssetsMap(assets);
            CacheAssetsMap(assets);

            IsInitialized = true;
            return true;
        }

        private static string GetAbsolutePath(params string[] folderNames)
        {
            return string.Join(Slash, folderNames);
        }

        private async Task<Slots.Common.RemoteResource.Assets.Model.Assets> DownloadAssetsMap()
        {
            Log.Info("Downloading assets map...");
            var uri = _assetsMapUrl;
            var version = _downloadAssetsSettings.RemoteAssetsVersion.ToString();
            var bundleResponse = await _httpService.GetStringResponse(new HttpRequest(HttpMethod.Get, uri), default, default).ConfigureAwait(false);
            string response;
            // Failures raised by GetResult are reported to the event stream and rethrown as
            // NetworkException carrying the URL and status code.
            try
            {
                response = bundleResponse.GetResult();
            }
            catch(Exception ex)
            {
                Log.Error("Failed to retrieve assets map", ex);
                _eventStream.RemoteAssetsMapDownloadingError(AssetsFileName, version, _assetsMapUrl, ex);
                throw new NetworkException("Failed to retrieve assets map", ex, uri, bundleResponse.StatusCode);
            }
                
            Log.Info($"Downloaded assets map: {response}");
            // A JSON error is reported as an invalid map and rethrown as
            // RemoteResourceInvalidException.
            try
            {
                return JsonConvert.DeserializeObject<Slots.Common.RemoteResource.Assets.Model.Assets>(response);
            }
            catch (Exception ex)
            {
                Log.Error(" Failed to parse assets map", ex);
                _eventStream.RemoteAssetsMapInvalid(AssetsFileName, version, _assetsMapUrl," Failed to parse assets map");
                throw new RemoteResourceInvalidException(" Failed to parse assets map", ex);
            }
        }

        private void ProcessAssetsMap(Slots.Common.RemoteResource.Assets.Model.Assets assets)
        {
            // Clearing comes before every check, so a rejected map also leaves the tables without
            // the previous map's data.
            _packages.Clear();
            _versions.Clear();
            _lastVersions.Clear();
            _groups.Clear();

            if (assets == null)
                throw new RemoteResourceException("Assets map is empty!");

            if(!Version.TryParse(assets.Version, out var v))
                throw new RemoteResourceException("Assets version is invalid!");
            
            // Must equal the configured version exactly; System.Version treats "1.0" and "1.0.0"
            // as different, because the missing build part counts as -1.
            if(v.CompareTo(_downloadAssetsSettings.RemoteAssetsVersion) != 0)
                throw new RemoteResourceException($"Version mistmach, expectd[{_downloadAssetsSettings.RemoteAssetsVersion}], but found[{v}]");

            try
            {
                if (assets.Packages == null)
                    return;

                var comparer = new VersionComparer();
                foreach (var package in assets.Packages)
                {
                    if (string.IsNullOrWhiteSpace(package.Id))
                        throw new RemoteResourceException("Package Id is null!");
                    // Throws on an empty list, an unparsable version, a non-positive size or a
                    // missing CRC; otherwise returns the list sorted oldest to newest.
                    var versions = ValidateVersions(package.Versions, comparer);
                    // A package belongs to the first group that lists it; a package in no group is
                    // skipped and never reaches the tables.
                    var groupId = GetGroupId(assets.Groups, package.Id);
                    if(string.IsNullOrEmpty(groupId))
                        continue;
                    // The name joins the id and the file name, e.g. "slots/package.zip", and the
                    // size is taken from the newest version.
                    var remote = new RemoteAssetsPackage(package.Id + "/" + GetPackageFileName(package.Flags))
                    {
                        PackageId = package.Id,
                        Flags = package.Flags,
                        BundleId = groupId,
                        Localization = package.Localization,
                        Size = versions.Last().Size
                    };

                    _packages[package.Id] = remote;
                    _versions[package.Id] = versions;
                    _lastVersions[package.Id] = versions.Last();
                }
                if(assets.Groups == null)
                    return;

                foreach (var group in assets.Groups)
                {
                    // Group lists reuse the package objects built above; an id listed in a group
                    // but absent from Packages makes the indexer throw KeyNotFoundException.
                    var remotes = group.Packages.Select(packageReference => _packages[packageReference]).ToList();
                    _groups[group.Id] = remotes;
                }

                // Every package also becomes a one-item group under its own id, which lets
                // GetRemoteResources find a single package through _groups; such an entry replaces
                // a group with the same id.
                foreach (var package in _packages)
                {
                    _groups[package.Key] = new List<RemoteAssetsPackage>{package.Value};
                }
            }
            catch (RemoteResourceException ex)
            {
                // Only RemoteResourceException is logged here, then rethrown unchanged.
                Log.Error("Failed to process assets map", ex);
                throw;
            }
        }

        private string GetGroupId(IEnumerable<Model.Group> groups, string packageId)
        {
            // Returns string.Empty when no group lists the package.
            foreach (var group in groups)
            {
                foreach (var g in group.Packages)
                {
                    if (g == packageId)
                        return  group.Id;
                }
            }
            return string.Empty;
        }

        private bool InitializeCachedAssetsMap()
        {
            if (!_settingsStorage.TryGet(AssetsFileName, out Slots.Common.RemoteResource.Assets.Model.Assets assets))
            {
                Log.Info("Assets map cache not found");
                return false;
            }
            // An increased cache id forces a fresh download even though a cached map exists.
            if (_resourceCacheIdProvider.IsIncreased)
            {
                Log.Info("Assets map cache id is increased");
                return false;
            }
            try
            {
                ProcessAssetsMap(assets);
                Log.Info("Cached assets map is valid and ready to use");
                return true;
            }
            catch (AppException ex)
            {
                Log.Warn(ex.Message);
            }
            catch (Exception ex)
            {
                Log.Error("Invalid cached assets map, removing...", ex);
            }
            // Reached after either catch, so a cached map that fails processing is deleted and the
            // caller downloads a new one.
            _settingsStorage.Remove(AssetsFileName);
            return false;
        }

        private void CacheAssetsMap(Slots.Common.RemoteResource.Assets.Model.Assets assets)
        {
            try
            {
                _settingsStorage.Put(AssetsFileName, assets);
            }
            catch (Exception ex)
            {
                // A caching failure is only logged, so initialization still succeeds with the
                // downloaded map.
                Log.Error("Failed to cache assets map", ex);
            }
        }

        private PackageVersion[] ValidateVersions(PackageVersion[] versions, IComparer<PackageVersion> comparer)
        {
            if (versions == null || versions.Length == 0)
                throw new RemoteResourceException("No versions provided for package");
            foreach (var v in versions)
            {
                if (!Version.TryParse(v.Version, out var version))
                    throw new RemoteResourceException("Invalid version format");
                if (v.Size <= 0)
                    throw new RemoteResourceException("Invalid size");
                if (string.IsNullOrWhiteSpace(v.Crc32))
                    throw new RemoteResourceException("Missing crc32");
            }
            // Sorts the given array in place, so the Assets object cached afterwards also holds
            // its versions sorted.
            Array.Sort(versions, comparer);

            return versions;
        }

        private string GetPackageFileName(PackageFlags flags)
        {
            // Binary packages use "package.bip", all others "package.zip".
            string postfix = (flags & PackageFlags.Binary) == PackageFlags.Binary ? ".bip" : ".zip";
            return PackageName + postfix;
        }

        /// <summary>
        /// Orders by parsed System.Version, e.g. "1.2" before "1.10", though as text it would come
        /// after; it relies on ValidateVersions having parsed every string first, since a failed
        /// parse leaves a null Version.
        /// </summary>
        internal class VersionComparer : IComparer<PackageVersion>
        {
            public int Compare(PackageVersion x, PackageVersion y)
            {
                Version.TryParse(x.Version, out var vx);
                Version.TryParse(y.Version, out var vy);
                return vx.CompareTo(vy);
            }
        }
    }
}
