/*
 * Turns server types and RPC addresses into URLs read from dynamic configuration keys, and builds
 * URLs for assets, maintenance mode, feature checks and cache busting. Base paths are read lazily
 * and kept in fields, while per-server AMF and JSON endpoints are resolved once and memoized in
 * separate dictionaries. An endpoint is the server's own base URL, or servers:base_path when that
 * is unset, plus a path key chosen by server type and by AMF or JSON. SetCacheId has to run before
 * the first asset URL is built, because the assets path is built once and not rebuilt. Subclasses
 * supply the payment callback URI.
 */
using System;
using System.Collections.Generic;
using Slots.Common.Config;

namespace Slots.Common.Network
{
    public abstract class RequestUriResolverBase : IUriResolver, ApiCommunication.Network.IApiUriResolver
    {
        private string _basePath;
        private string _basePhpPath;
        private string _remoteAssetsPathFull;
        /// <summary>
        /// Memoized endpoint URLs per server type. AMF and JSON keep separate maps because the same
        /// type resolves to different paths in each.
        /// </summary>
        private readonly IDictionary<ServerType, string> _serverAmfCache = new Dictionary<ServerType, string>();
        private readonly IDictionary<ServerType, string> _serverJsonCache = new Dictionary<ServerType, string>();

        protected readonly IDynamicConfig _dynamicConfig;

        /// <summary>
        /// Fills the {0} placeholder of asset file names with the text 1136x640.
        /// </summary>
        private readonly string _resolutionPattern = String.Concat(1136, "x", 640);

        /// <summary>
        /// Cache id formatted into the assets path template; it is read only when
        /// RemoteAssetsPathFull is first built.
        /// </summary>
        private int _cacheId;

        /// <summary>
        /// Shared by all instances and locked in GetUniqueUrl, since System.Random is not
        /// thread-safe.
        /// </summary>
        private static readonly Random _uniqueUrlRandom = new Random();

        /// <summary>
        /// Config key of each server type's own base URL. GetServerPath throws KeyNotFoundException
        /// for any type not listed here.
        /// </summary>
        private readonly Dictionary<ServerType, string> _serversBasePath = new Dictionary<ServerType, string>
        {
            {ServerType.Lobby, "lobby_server_base_url"},
            {ServerType.Proxy, "proxy_server_base_url"},
            {ServerType.PaymentPages, "payment_pages_base_url"},
            {ServerType.CouponsLobby, "coupons_lobby_base_url"},
            {ServerType.Offers, "offers_base_url"},
            {ServerType.Mgap, "mgap_base_url"},
            {ServerType.Rooms, "rooms_base_url"},
            {ServerType.UserInfo, "user_info_base_url"},
            {ServerType.GameService, "game_service_base_url"},
            {ServerType.UserService, "user_service_base_url"},
            {ServerType.BonusService, "bonus_service_base_url"},
            {ServerType.Contests, "contests_service_base_url"},
            {ServerType.Jackpot, "jackpot_base_url"},
            {ServerType.PromocodeServer, "promocode_server"},
            {ServerType.CouponServer, "coupon_server"},
            {ServerType.Challenges, "challenges_base_url"},
            {ServerType.UserProfile, "profile_server"},
            {ServerType.TimeTravelBonus, "ttb_server"},
            {ServerType.PSN, "psn_service"},
            {ServerType.Boost, "boost_service_base_url"}
        };

        /// <summary>
        /// Config keys of the JSON endpoint paths; the types listed here are exactly those
        /// GetJsonServerUri accepts.
        /// </summary>
        private readonly Dictionary<ServerType, string> _serversPath = new Dictionary<ServerType, string>
        {
            {ServerType.Lobby, "lobby_server_path"},
            {ServerType.CouponServer, "coupon_service_path"},
            {ServerType.Jackpot, "jackpot_server_path"},
            {ServerType.Challenges, "challenges_server_path"},
            {ServerType.PromocodeServer, "promocode_server_path"},
            {ServerType.UserProfile, "profileservice_server_path"},
            {ServerType.Offers, "capi_server_path"},
            {ServerType.TimeTravelBonus, "time_travel_service_path"},
            {ServerType.PSN, "psn_service_path"},
            {ServerType.Boost, "boost_service_path"}
        };

        public abstract string GetPaymentCallbackUri();

        public string BasePath
        {
            // Read once and kept; a null config value is looked up again on the next access
            // because of the ?? check.
            get { return _basePath ?? (_basePath = _dynamicConfig.GetValue<string>("servers:base_path")); }
        }

        public string BasePhpPath
        {
            get { return _basePhpPath ?? (_basePhpPath = _dynamicConfig.GetValue<string>("servers:base_php_path")); }
        }

        private string RemoteAssetsPathFull
        {
            get
            {
                // Both null and empty trigger a build, so the value is fixed after the first
                // non-empty result. For example, a template "a/{0}/" with cache id 7 gives base +
                // "a/7/".
                if (String.IsNullOrEmpty(_remoteAssetsPathFull))
                {
                    string assetsPath = _dynamicConfig.GetValue<string>("remote_assets:assets_path");
                    _remoteAssetsPathFull = RemoteAssetsPathBase + string.Format(assetsPath, _cacheId);
                }
                return _remoteAssetsPathFull;
            }
        }

        private string RemoteAssetsPathBase
        {
            // Uses servers:resources_base_url when it is set, otherwise BasePath.
            get { return GetResourcePath("servers:resources_base_url", BasePath); }
        }
        
        private string GetResourcePath(string key, string defaultValue = "")
        {
            var value = _dynamicConfig.GetValueSafe<string>(key);
            // A null from GetValueSafe yields defaultValue.
            return value ?? defaultValue;
        }

        protected RequestUriResolverBase(IDynamicConfig dynamicConfig)
        {
            _dynamicConfig = dynamicConfig;
        }

        /// <summary>
        /// Returns only the server's AMF endpoint; the method name in the address is not appended.
        /// </summary>
        public string ResolveRpcAddress(RpcAddress rpcAddress)
        {
            return ResolveAmfServerPath(rpcAddress.ServerType);
        }

        private string ResolveAmfServerPath(ServerType serverType)
        {
            return ResolveServerPath(serverType, _serverAmfCache, GetAmfServerUri);
        }

        private string ResolveJsonServerPath(ServerType serverType)
        {
            return ResolveServerPath(serverType, _serverJsonCache, GetJsonServerUri);
        }

        /// <summary>
        /// Returns the cached URL if there is one, otherwise computes, stores and returns it. A
        /// getter that throws stores nothing, so an unsupported type throws on every call.
        /// </summary>
        private static string ResolveServerPath(ServerType serverType, IDictionary<ServerType, string> serverCache, Func<ServerType, string> getServerUriFunc)
        {
            string value;
            if (serverCache.TryGetValue(serverType, out value))
            {
                return value;
            }
            return serverCache[serverType] = getServerUriFunc(serverType);
        }

        public string GetFeaturedMachineUri(int subTypeId)
        {
            // The configured template receives the subtype id as {0} and BasePath as {1}.
            return string.Format(_dynamicConfig.GetValue<string>("servers:featured_machine"), subTypeId, BasePath);
        }

        public string ResolveAssets(string resourceFile)
        {
            // A {0} in the file name becomes the resolution text, e.g. "bg_{0}.png" becomes
            // "bg_1136x640.png".
            resourceFile = string.Format(resourceFile, _resolutionPattern);

            return RemoteAssetsPathFull + resourceFile;
        }

        public string GetAssetsBatchUri(string device, int width, int height, string resourceType, string lang)
        {
            string assetsBacthUrl = _dynamicConfig.GetValue<string>("servers:assets_url");
            Uri url;
            // An absolute http or https assets URL is used as is; anything else, such as
            // "/batch.php", is prefixed with BasePhpPath. The chosen template then takes device,
            // width, height, resource type and language as {0} to {4}.
            return string.Format(
                Uri.TryCreate(assetsBacthUrl, UriKind.Absolute, out url) && (url.Scheme == Uri.UriSchemeHttp || url.Scheme == Uri.UriSchemeHttps)
                    ? assetsBacthUrl
                    : BasePhpPath + assetsBacthUrl, device, width, height, resourceType, lang);
        }

        public string GetMaintenanceModeUri()
        {
            return BasePhpPath + _dynamicConfig.GetValue<string>("servers:maintenace_mode");
        }

        public string GetRemoteAssetsBaseAddress()
        {
            return RemoteAssetsPathBase;
        }

        /// <summary>
        /// Four service types append servers:server_path and eight lobby-family types append
        /// servers:lobby_server_path, each to the type's base URL. Any other type throws
        /// NotSupportedException.
        /// </summary>
        private string GetAmfServerUri(ServerType serverType)
        {
            switch (serverType)
            {
                case ServerType.Offers:
                case ServerType.UserService:
                case ServerType.BonusService:
                case ServerType.Contests:
                    return GetServerPath(serverType) + _dynamicConfig.GetValue<string>("servers:server_path");
                case ServerType.Lobby:
                case ServerType.Proxy:
                case ServerType.PaymentPages:
                case ServerType.CouponsLobby:
                case ServerType.Mgap:
                case ServerType.Rooms:
                case ServerType.UserInfo:
                case ServerType.GameService:
                    return GetServerPath(serverType) + _dynamicConfig.GetValue<string>("servers:lobby_server_path");
                default:
                    throw new NotSupportedException(string.Format("Server type {0} is not supported", serverType));
            }
        }

        /// <summary>
        /// The path key comes from _serversPath under the "servers:" prefix. For example, Jackpot
        /// gives servers:jackpot_base_url (or BasePath) plus servers:jackpot_server_path.
        /// </summary>
        private string GetJsonServerUri(ServerType serverType)
        {
            switch (serverType)
            {
                case ServerType.Lobby:
                case ServerType.CouponServer:
                case ServerType.Offers:
                case ServerType.Jackpot:
                case ServerType.Challenges:
                case ServerType.PromocodeServer:
                case ServerType.UserProfile:
                case ServerType.TimeTravelBonus:
                case ServerType.PSN:
                case ServerType.Boost:
                    return GetServerPath(serverType) + _dynamicConfig.GetValue<string>("servers:" + _serversPath[serverType]);
                default:
                    throw new NotSupportedException(string.Format("Server type {0} is not supported", serverType));
            }
        }

        private string GetServerPath(ServerType serverType)
        {
            var key = _serversBasePath[serverType];
            var valueKey = string.Format("servers:{0}", key);
            // An unset base URL key falls back to BasePath.
            return _dynamicConfig.GetValueSafe<string>(valueKey) ?? BasePath;
        }

        public string GetFeatureCheckerUrl(string applicationVersion)
        {
            // The {0} in the configured path takes the application version.
            return string.Format(BasePath + _dynamicConfig.GetValue<string>("servers:feature_checker_url"), applicationVersion);
        }

        public string GetGlobalClientSettingsUrl()
        {
            return _dynamicConfig.GetValue<string>("servers:global_client_settings_url");
        }

        public void SetCacheId(int cacheId)
        {
            // Only takes effect if called before the remote assets path is first built.
            _cacheId = cacheId;
        }

        public string GetUniqueUrl(string baseUrl)
        {
            int rnd;
            // Next(Int32.MaxValue) yields 0 to 2147483646, so "list.json" becomes, for example,
            // "list.json?rnd=12345".
            lock (_uniqueUrlRandom)
            {
                rnd = _uniqueUrlRandom.Next(Int32.MaxValue);
            }
            return baseUrl + "?rnd=" + rnd;
        }

        public string Resolve(ApiCommunication.Network.RpcAddress rpcAddress)
        {
            ServerType serverType;
            // The communicator name is parsed to a ServerType ignoring case, so "lobby" maps to
            // Lobby.
            if (Enum.TryParse(rpcAddress.ServerCommunicator.Name, true, out serverType))
            {
                switch (serverType)
                {
                    case ServerType.Lobby:
                        // Lobby uses its JSON endpoint, but every "/messagebroker/amf" is removed
                        // from the final URL, method name included.
                        return (ResolveJsonServerPath(ServerType.Lobby) + rpcAddress.RpcMethod).Replace("/messagebroker/amf", "");
                    case ServerType.NewPaymentPageService:
                        // Skips the caches and config path keys, building BasePath + "/ClientApi/"
                        // + method.
                        return BasePath + "/ClientApi/" + rpcAddress.RpcMethod;
                    default:
                        return ResolveJsonServerPath(serverType) + rpcAddress.RpcMethod;
                }
            }
            // Reached when the communicator name does not parse to a ServerType.
            throw new NotSupportedException(string.Format("Server communicator {0} is not supported", rpcAddress.ServerCommunicator.Name));
        }
    }
}
