/*
 * Builds request, asset and video URLs from values in the dynamic config. RPC calls go through
 * Resolve, which maps the communicator name onto a ServerType and picks a base: the api server,
 * the php server or a type-specific setting. It appends a per-service path read from config and
 * caches the result per type in a concurrent dictionary. Asset and video URLs start from the
 * resources server base, which falls back to the api server, and fill config format strings with
 * the resolution, localization, cache id or album data. Base paths are read from config on first
 * use and then kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ApiCommunication.Network;
using Slots.Common.Config;
using Slots.Common.Machines;

namespace Slots.Common.Network
{
    public class RequestUriResolver : IUriResolver, IApiUriResolver
    {
        private string _basePath;
        /// <summary>
        /// Read from config on first access and kept; a null result is not stored, so the next
        /// access reads config again.
        /// </summary>
        public string BasePath => _basePath ?? (_basePath = _dynamicConfig.GetValue<string>("servers:api_server"));
        
        private string _basePhpPath;
        /// <summary>
        /// Same lazy pattern as BasePath; used by GetAssetsBatchUri to prefix relative asset URLs.
        /// </summary>
        public string BasePhpPath => _basePhpPath ?? (_basePhpPath = _dynamicConfig.GetValue<string>("servers:php_server"));

        private string _remoteAssetsFullPath;
        /// <summary>
        /// Built once from the resource base and the group_packages_path format filled with
        /// _cacheId. Later SetCacheId calls do not change it once built. Example: base "res/" and
        /// format "packages/{0}/" with cache id 7 give "res/packages/7/".
        /// </summary>
        private string RemoteAssetsFullPath => _remoteAssetsFullPath ?? (_remoteAssetsFullPath = RemoteAssetsPathBase + string.Format(_dynamicConfig.GetValue<string>("remote_assets:group_packages_path"), _cacheId));
       
        /// <summary>
        /// Not cached: reads the resources server setting on every access and falls back to
        /// BasePath when GetValueSafe yields null.
        /// </summary>
        private string RemoteAssetsPathBase => GetResourcePath("servers:resources_server", BasePath);

        /// <summary>
        /// Extension without a leading dot, such as "mp4"; Path.ChangeExtension adds the dot.
        /// </summary>
        private readonly string _videoFileExtension;
        /// <summary>
        /// Source of every server, service and asset setting; keys take a "section:name" form such
        /// as "servers:api_server".
        /// </summary>
        private readonly IDynamicConfig _dynamicConfig;
        /// <summary>
        /// Used only to put the session's user id into the consent management URL.
        /// </summary>
        private readonly IGameSession _gameSession;
        private readonly IMachineCheatServiceController _machineCheatServiceController;
        /// <summary>
        /// Maps the two base server types to config key suffixes; GetServerPath adds the "servers:"
        /// prefix.
        /// </summary>
        private readonly Dictionary<ServerType, string> _serversBasePath;
        /// <summary>
        /// Maps each service type to the config key suffix of its path. Several types share one
        /// key: Casino, UserInfo, Rooms, GameService and Mgap all use casino_service_path.
        /// </summary>
        private readonly Dictionary<ServerType, string> _servicesPath;
        /// <summary>
        /// Types listed here bypass the cache and have their URL rebuilt on every resolve.
        /// </summary>
        private List<ServerType> _serversNotToCache;
        /// <summary>
        /// Holds resolved service URLs keyed by type; it is concurrent so that lookups and inserts
        /// from different threads don't corrupt it.
        /// </summary>
        private readonly IDictionary<ServerType, string> _serverJsonCache = new System.Collections.Concurrent.ConcurrentDictionary<ServerType, string>();

        /// <summary>
        /// Version number inserted into asset and video paths; stays 0 until SetCacheId is called.
        /// </summary>
        private int _cacheId;
        /// <summary>
        /// Fixed value substituted as {0} into file name patterns passed to ResolveAssets.
        /// </summary>
        private readonly string _resolutionPattern = "1136x640";
        /// <summary>
        /// Static, so all instances share it; GetUniqueUrl locks on it because Random is not
        /// thread-safe.
        /// </summary>
        private static readonly Random UniqueUrlRandom = new Random();

        /// <summary>
        /// The only supported video formats; the constructor's indexer lookup throws
        /// KeyNotFoundException for any other VideoFileType.
        /// </summary>
        private static readonly Dictionary<VideoFileType, string> VideoFileExtensions = new Dictionary<VideoFileType, string>
        {
            { VideoFileType.Bik, "bik" },
            { VideoFileType.Mp4, "mp4" }
        };

        /// <summary>
        /// Only stores dependencies and builds lookup tables; no config value is read here, so
        /// construction does not depend on config being loaded.
        /// </summary>
        public RequestUriResolver(
            IDynamicConfig dynamicConfig, 
            IGameSession gameSession, 
            IMachineCheatServiceController machineCheatServiceController,
            VideoFileType videoFileType)
        {
            _dynamicConfig = dynamicConfig;
            _gameSession = gameSession;
            _machineCheatServiceController = machineCheatServiceController;
            // Resolved once here, so the video extension stays fixed for the instance's lifetime.
            _videoFileExtension = VideoFileExtensions[videoFileType];
            _serversBasePath = new Dictionary<ServerType, string>
            {
                {ServerType.Api, "api_server"},
                {ServerType.BasePhp, "php_server"}
            };
            
            // Any type handled by the api or php branches of GetJsonServerUri needs a key here, or
            // resolving it throws.
            _servicesPath = new Dictionary<ServerType, string>
            {
                {ServerType.Casino, "casino_service_path"},
                {ServerType.UserInfo, "casino_service_path"},
                {ServerType.UserService, "user_service_path"},
                {ServerType.CouponServer, "coupon_service_path"},
                {ServerType.Jackpot, "jackpot_service_path"},
                {ServerType.Challenges, "challenges_service_path"},
                {ServerType.CustomChallenges, "custom_challenges_service_path"},
                {ServerType.InfinityChallenges, "infinitychallenges_service_path"},
                {ServerType.LegacyPromocodeServer, "promocode_service_path"},
                {ServerType.PromocodeServer, "new_promocode_service_path"},
                {ServerType.UserProfile, "profileservice_service_path"},
                {ServerType.NewPaymentPageService, "payment_page_service_path"},
                {ServerType.Transaction, "transaction_service_path"},
                {ServerType.TimeTravelBonus, "time_travel_service_path"},
                {ServerType.MessagingRest, "messaging_rest_service_path"},
                {ServerType.Psn, "psn_service_path"},
                {ServerType.AutoCollect, "auto_collect_service_path"},
                {ServerType.Boost, "boost_service_path"},
                {ServerType.LegacyPoints, "lp_service_path"},
                {ServerType.Rooms, "casino_service_path"},
                {ServerType.GameService, "casino_service_path"},
                {ServerType.Mgap, "casino_service_path"},
                {ServerType.Collectibles, "collectibles_service_path"},
                {ServerType.StarConverter, "star_converter_service_path"},
                {ServerType.BonusService, "bonus_service_path"},
                {ServerType.EventScore, "event_score_service_path"},
                {ServerType.AlwaysWinMachine, "always_win_machine_service_path"},
                {ServerType.RewardRules, "reward_service_path"},
                {ServerType.NewBonusService, "new_bonus_service_path"},
                {ServerType.InApp, "inapp_service_path"},
                {ServerType.InAppV2, "inappv2_service_path"},
                {ServerType.PersonalOffers2, "personal_offers_service_path"},
                {ServerType.PersonalOffersV3, "personal_offers_v3_service_path"},
                {ServerType.PaymentPages, "payment_pages_service_path"},
                {ServerType.PaymentsBackend, "payments_backend_service_path"},
                {ServerType.UpdateTransactionService, "update_transaction_service_path"},
                {ServerType.EPaymentsApi, "epayments_api"},
                {ServerType.DynamicAssets, "dynamic_assets_service_path"},
                {ServerType.AssetsPhp, "assets_php_service_path"},
                {ServerType.PachinkoService, "pachinko_service_path"},
                {ServerType.OneConnectBonus, "one_connect_bonus_service_path"},
                {ServerType.Cashback, "cashback_service_path"},
                {ServerType.CashbackWheel, "cashback_wheel_service_path"},
                {ServerType.PrizePicker, "prize_game_service_path"},
                {ServerType.PromoSchedule, "promo_schedule_service_path"},
                {ServerType.MgapV2, "mgap_service_path"},
                {ServerType.Path, "path_service_path"},
                {ServerType.Bundle, "bundle_service_path"},
                {ServerType.MaintenanceService, "maintenace_service_path"},
                {ServerType.MaintenanceFlag, "maintenace_mode_service_path"},
                {ServerType.MaintenanceDurationLeft, "maintenance_duration_service_path"},
                {ServerType.Segmentation, "segmentation_service_path"},
                {ServerType.EventStream, "event_stream_service_path"},
                {ServerType.GoddessWheel, "goddess_wheel_service_path"},
                {ServerType.Trail, "trail_games_service_path"},
                {ServerType.TrailProgress, "trail_progress_service_path"},
                {ServerType.BoardMemoryGame, "board_memory_game_service_path"},
                {ServerType.AdvertisingService, "advertising_service_path"},
                {ServerType.Tutorial, "tutorial_service_path"},
                {ServerType.MonsterMiniGame, "monster_service_path"},
                {ServerType.GuardianGame, "guardian_service_path"},
                {ServerType.JokerChest, "joker_chest_service_path"},
                {ServerType.StampCard, "stamp_card_service_path"},
                {ServerType.Gdpr, "gdpr_service_path"},
                {ServerType.ReelTravelers, "reel_travelers_service_path"},
                {ServerType.Crafting, "crafting_service_path"},
                {ServerType.CraftingChallenge, "crafting_challenge_service_path"},
                {ServerType.CraftingPoints, "craft_points_service_path"},
                {ServerType.CraftingJoker, "crafting_joker_service_path"},
                {ServerType.IntelligenceProperties, "intelligence_indicator_service_path"},
                {ServerType.Bar, "bar_service_path"},
                {ServerType.Wheel, "wheel_service_path"},
                {ServerType.PetV3, "petV3_club_service_path"},
                {ServerType.UserSettings, "user_settings_service_path"},
                {ServerType.LevelRush, "level_rush_service_path"},
                {ServerType.Challenges2, "challenges2_service_path"},
                {ServerType.SpecialQuest, "special_quest_service_path"},
                {ServerType.Challenges2Bar, "challenges2_bar_service_path"},
                {ServerType.BlastBoard, "blast_board_service_path"},
                {ServerType.SuperBonus, "super_bonus_service_path"},
                {ServerType.MachineFeatures, "machine_features_service_path"},
                {ServerType.PlayAfterPurchase, "prize_after_purchase_service_path"},
                {ServerType.ExternalBonusGame, "external_games_service_path"},
                {ServerType.ExternalBonusGameRecovery, "external_games_recovery_service_path"},
                {ServerType.CollectiblesRuleEngine, "collectibles_rule_engine_service_path"},
                {ServerType.ScratchCard, "scratch_card_service_path"},
                {ServerType.Palace, "palace_service_path"},
                {ServerType.TailoredAds, "tailored_ads_service_path"},
                {ServerType.BarAccumulation, "bar_accumulation_service_path"},
                {ServerType.Nucleus, "nucleus_service_path"},
                {ServerType.AccumulativeBonus, "accumulative_bonus_service_path"},
                {ServerType.InternalPurchase, "internal_purchase_service_path"},
                {ServerType.VirtualCurrency, "virtual_currency_service_path"},
                {ServerType.PetAccessory, "pet_accessories_service_path"},
                {ServerType.BingoBoard, "bingo_board_service_path"},
                {ServerType.BoosterIndicator, "booster_indicator_service_path"},
                {ServerType.SuperWin, "super_win_service_path"},
                {ServerType.PalaceScapesBox, "palace_scapes_box_service_path"},
                {ServerType.SidebarWidgets, "sidebar_widgets_service_path"},
                {ServerType.MachineCheat, "machine_cheat_service_path"},
                {ServerType.MachineCheatUpdate, "machine_cheat_service_path"},
                {ServerType.ExtraPick, "extra_pick_service_path"},
                {ServerType.MachineIndicator, "machine_indicator_service_path"},
                {ServerType.GamePass, "game_pass_service_path"},
                {ServerType.Snaps, "snaps_service_path"},
                {ServerType.Tournaments, "tournaments_service_path"},
                {ServerType.TournamentsV2, "tournamentsV2_service_path"},
                {ServerType.Idomoo, "idomoo_service_path"},
                {ServerType.Referrals, "referrals_service_path"},
                {ServerType.StarStore, "star_store_service_path"},
                {ServerType.Missions, "infra_mission_frontend_service_path"},
                {ServerType.VellaTix, "vellatix_service_path"},
                {ServerType.MaasMachine, "maas_machine_service_path"},
                {ServerType.SmartBet, "smart_bet_service_path"},
                {ServerType.UserScore, "user_score_service_path"},
                {ServerType.ExtraWin, "big_win_service_path"},
                {ServerType.SocialJackpot, "social_jackpot_service_path"},
                {ServerType.Legions, "legions_service_path"},
                {ServerType.Vault2, "vault2_service_path"},
                {ServerType.ExtraPrize, "extra_prize_service_path"},
                {ServerType.SkinSpin, "spin_skin_service_path"},
                {ServerType.LuckyItem, "lucky_item_service_path"},
                {ServerType.SlotMap, "slot_map_service_path"},
                {ServerType.SkuBox, "sku_box_service_path"},
                {ServerType.ScfCheats, "scf_cheat_service_path"},
                {ServerType.TimeBonus, "time_bonus_service_path"},
                {ServerType.RegularBonus, "regular_bonus_service_path"},
                {ServerType.Milestone, "milestones_service_path"},
                {ServerType.GameRoom, "game_room_service_path"},
                {ServerType.FiveOak, "five_oak_service_path"},
                {ServerType.PrizePursuit, "prize_pursuit_service_path"},
                {ServerType.GoldenGates, "golden_gates_service_path"},
                {ServerType.PickYourSpots, "pick_your_spots_service_path"},
                {ServerType.SpotTheDiff, "spot_the_differences_service_path"},
                {ServerType.CoinDozer, "coin_dozer_service_path"},
                {ServerType.DynamicPaymentPage, "dynamic_payment_page_service_path"},
                {ServerType.EmailCollector, "email_collector_service_path"},
                {ServerType.StoreCoupon, "store_coupon_service_path"},
                {ServerType.HatchingGifts, "hatching_service_path"},
                {ServerType.SlotFactory, "slot_factory_service_path"},
                {ServerType.EmailConsent, "promo_consent_service_path"},
                {ServerType.Dynamo, "dynamo_service_path"},
                {ServerType.LootLift, "loot_lift_service_path"},
                {ServerType.SharedSlotTicket, "sharables_ticket_service_path"},
                {ServerType.SharedSlotIntegrationApi, "shared_slot_integration_api_service_path"},
                { ServerType.SmartContentService, "smart_content_service_path" },
                { ServerType.RuleStatisticsApi, "rule_statistics_service_path" },
                { ServerType.LoyaltyProgram, "loyalty_service_path" },
                { ServerType.EventRewardApi, "event_reward_service_path" },
                { ServerType.PaymentBenefits, "payment_benefits_service_path" },
                { ServerType.MachineRewards, "machine_rewards_proxy_service_path" }
            };

            // ConsentManagement is left out of the cache because its URL embeds the current
            // session's user id, which a cached string would freeze.
            _serversNotToCache = new List<ServerType>
            {
                ServerType.ConsentManagement
            };
        }

        /// <summary>
        /// Reads an optional setting: when GetValueSafe yields null, the fallback is returned
        /// instead.
        /// </summary>
        private string GetResourcePath(string key, string defaultValue = "")
        {
            return _dynamicConfig.GetValueSafe<string>(key) ?? defaultValue;
        }

        /// <summary>
        /// resourceFile is a format string in which {0} receives the fixed resolution and {1} the
        /// configured localization. Example: "bg_{0}_{1}.png" with localization "en" becomes
        /// "bg_1136x640_en.png", which is then appended to the cached full assets path.
        /// </summary>
        public string ResolveAssets(string resourceFile)
        {
            var localization = _dynamicConfig.GetValue<string>("remote_assets:localization");
            resourceFile = string.Format(resourceFile, _resolutionPattern, localization);

            return RemoteAssetsFullPath + resourceFile;
        }
        
        /// <summary>
        /// Returns the resource base without the group packages part; it is re-read from config on
        /// each call.
        /// </summary>
        public string GetRemoteAssetsBaseAddress()
        {
            return RemoteAssetsPathBase;
        }

        /// <summary>
        /// The no-cache list is checked first, so ConsentManagement never enters the cache. If two
        /// threads miss at the same time, both build the URL and the later write wins.
        /// </summary>
        private string ResolveJsonServerPath(ServerType serverType)
        {
            if (_serversNotToCache.Contains(serverType))
                return GetJsonServerUri(serverType);

            if (_serverJsonCache.TryGetValue(serverType, out var cachedPath))
                return cachedPath;

            // The assignment expression stores the new URL and returns it in one step.
            return _serverJsonCache[serverType] = GetJsonServerUri(serverType);
        }

        /// <summary>
        /// assets_url may be absolute or relative. Only an absolute http or https URL is used as
        /// is; anything else is appended to BasePhpPath. The result is then formatted with {0}
        /// device, {1} width, {2} height, {3} resource type and {4} language.
        /// </summary>
        public string GetAssetsBatchUri(string device, int width, int height, string resourceType, string lang)
        {
            var assetUrl = _dynamicConfig.GetValue<string>("servers:assets_url");
            var isAbsoluteUrl = Uri.TryCreate(assetUrl, UriKind.Absolute, out var absoluteUrlPath) &&
                                (absoluteUrlPath.Scheme == Uri.UriSchemeHttp || absoluteUrlPath.Scheme == Uri.UriSchemeHttps);
            var url = isAbsoluteUrl ? assetUrl : BasePhpPath + assetUrl;

            return string.Format(url, device, width, height, resourceType, lang);
        }

        /// <summary>
        /// Builds the uncached URL for a service type. Most types join the api server base with
        /// their configured service path. AssetsPhp and the three maintenance types use the php
        /// server base instead. ConsentManagement and Trs come from "other:" settings. Any type
        /// outside these cases, including Api and BasePhp themselves, throws NotSupportedException.
        /// </summary>
        private string GetJsonServerUri(ServerType serverType)
        {
            switch (serverType)
            {
                case ServerType.Casino:
                case ServerType.Segmentation:
                case ServerType.CouponServer:
                case ServerType.PaymentPages:
                case ServerType.PaymentsBackend:
                case ServerType.UpdateTransactionService:
                case ServerType.EPaymentsApi:
                case ServerType.Mgap:
                case ServerType.Rooms:
                case ServerType.UserInfo:
                case ServerType.GameService:
                case ServerType.UserService:
                case ServerType.BonusService:
                case ServerType.Jackpot:
                case ServerType.Challenges:
                case ServerType.CustomChallenges:
                case ServerType.LegacyPromocodeServer:
                case ServerType.PromocodeServer:
                case ServerType.UserProfile:
                case ServerType.TimeTravelBonus:
                case ServerType.MessagingRest:
                case ServerType.Psn:
                case ServerType.Boost:
                case ServerType.LegacyPoints:
                case ServerType.NewPaymentPageService:
                case ServerType.Transaction:
                case ServerType.AutoCollect:
                case ServerType.Collectibles:
                case ServerType.StarConverter:
                case ServerType.InfinityChallenges:
                case ServerType.EventScore:
                case ServerType.AlwaysWinMachine:
                case ServerType.RewardRules:
                case ServerType.NewBonusService:
                case ServerType.InApp:
                case ServerType.InAppV2:
                case ServerType.PersonalOffers2:
                case ServerType.PersonalOffersV3:
                case ServerType.DynamicAssets:
                case ServerType.PachinkoService:
                case ServerType.OneConnectBonus:
                case ServerType.Cashback:
                case ServerType.CashbackWheel:
                case ServerType.MgapV2:
                case ServerType.Bundle:
                case ServerType.Path:
                case ServerType.GoddessWheel:
                case ServerType.Trail:
                case ServerType.Tutorial:
                case ServerType.TrailProgress:
                case ServerType.BoardMemoryGame:
                case ServerType.AdvertisingService:
                case ServerType.MonsterMiniGame:
                case ServerType.GuardianGame:
                case ServerType.JokerChest:
                case ServerType.StampCard:
                case ServerType.ReelTravelers:
                case ServerType.Crafting:
                case ServerType.Bar:
                case ServerType.PetV3:
                case ServerType.Wheel:
                case ServerType.Gdpr:
                case ServerType.CraftingChallenge:
                case ServerType.UserSettings:
                case ServerType.CraftingPoints:
                case ServerType.CraftingJoker:
                case ServerType.LevelRush:
                case ServerType.Challenges2:
                case ServerType.SpecialQuest:
                case ServerType.BlastBoard:
                case ServerType.MachineFeatures:
                case ServerType.PlayAfterPurchase:
                case ServerType.CollectiblesRuleEngine:
                case ServerType.ExternalBonusGame:
                case ServerType.ExternalBonusGameRecovery:
                case ServerType.ScratchCard:
                case ServerType.Palace:
                case ServerType.TailoredAds:
                case ServerType.SuperBonus:
                case ServerType.BarAccumulation:
                case ServerType.Nucleus:
                case ServerType.AccumulativeBonus:
                case ServerType.InternalPurchase:
                case ServerType.VirtualCurrency:
                case ServerType.PetAccessory:
                case ServerType.BingoBoard:
                case ServerType.Challenges2Bar:
                case ServerType.BoosterIndicator:
                case ServerType.SuperWin:
                case ServerType.PalaceScapesBox:
                case ServerType.SidebarWidgets:
                case ServerType.ExtraPick:
                case ServerType.MachineIndicator:
                case ServerType.GamePass:
                case ServerType.Snaps:
                case ServerType.Tournaments:
                case ServerType.TournamentsV2:
                case ServerType.Idomoo:
                case ServerType.Referrals:
                case ServerType.VellaTix:
                case ServerType.MaasMachine:
                case ServerType.SmartBet:
                case ServerType.ExtraWin:
                case ServerType.UserScore:
                case ServerType.StarStore:
                case ServerType.Missions:
                case ServerType.IntelligenceProperties:
                case ServerType.SocialJackpot:
                case ServerType.PrizePicker:
                case ServerType.PromoSchedule:
                case ServerType.Legions:
                case ServerType.Vault2:
                case ServerType.ExtraPrize:
                case ServerType.SkinSpin:
                case ServerType.LuckyItem:
                case ServerType.SlotMap:
                case ServerType.SkuBox:
                case ServerType.ScfCheats:
                case ServerType.TimeBonus:
                case ServerType.RegularBonus:
                case ServerType.Milestone:
                case ServerType.GameRoom:
                case ServerType.FiveOak:
                case ServerType.PrizePursuit:
                case ServerType.GoldenGates:
                case ServerType.PickYourSpots:
                case ServerType.SpotTheDiff:
                case ServerType.CoinDozer:
                case ServerType.DynamicPaymentPage:
                case ServerType.EmailCollector:
                case ServerType.StoreCoupon:
                case ServerType.HatchingGifts:
                case ServerType.SlotFactory:
                case ServerType.EmailConsent:
                case ServerType.Dynamo:
                case ServerType.LootLift:
                case ServerType.SharedSlotTicket:
                case ServerType.SharedSlotIntegrationApi:
                case ServerType.SmartContentService:
                case ServerType.RuleStatisticsApi:
                case ServerType.LoyaltyProgram:
                case ServerType.EventRewardApi:
                case ServerType.PaymentBenefits:
                case ServerType.MachineRewards:
                {
                    // Example: Jackpot gives the api server base followed by the value of
                    // "servers:jackpot_service_path".
                    var apiServerPath = GetServerPath(ServerType.Api);
                    var servicePath = _dynamicConfig.GetValue<string>("servers:" + _servicesPath[serverType]);
                    return apiServerPath + servicePath;
                }

                case ServerType.AssetsPhp:
                case ServerType.MaintenanceService:
                case ServerType.MaintenanceFlag:
                case ServerType.MaintenanceDurationLeft:
                {
                    // When php_server is missing, GetServerPath falls back to BasePath, which is
                    // the api server and not BasePhpPath.
                    var basePhpPath = GetServerPath(ServerType.BasePhp);
                    var servicePath = _dynamicConfig.GetValue<string>("servers:" + _servicesPath[serverType]);
                    return basePhpPath + servicePath;
                }
                // EventStream resolves exactly like the api group above.
                case ServerType.EventStream:
                {
                    var apiServerPath = GetServerPath(ServerType.Api);
                    var servicePath = _dynamicConfig.GetValue<string>("servers:" + _servicesPath[serverType]);
                    return apiServerPath + servicePath;
                }
                
                case ServerType.ConsentManagement:
                {
                    var consentManagementPath = _dynamicConfig.GetValue<string>("other:ConsentManagement");
                    var appKey = _dynamicConfig.GetValue<string>("other:app_key");
                    // The path carries the app key and the current session's user id, so
                    // SessionInfo must be set before this type is resolved.
                    return consentManagementPath + $"/api/1.0/app/{appKey}/user/{_gameSession.SessionInfo.userDbId}/";
                }
                
                case ServerType.Trs:
                {
                    // The trailing slash lets Resolve append the RPC method name directly.
                    return _dynamicConfig.GetValue<string>("other:one_reward_url") + "/";
                }

                default:
                    throw new NotSupportedException($"Server type {serverType} is not supported");
            }
        }

        /// <summary>
        /// Only Api and BasePhp have entries in _serversBasePath; any other type throws
        /// KeyNotFoundException. A missing setting falls back to BasePath.
        /// </summary>
        private string GetServerPath(ServerType serverType)
        {
            var apiServerKey = _serversBasePath[serverType];
            var serversApiPathResolvePath = "servers:" + apiServerKey;
            return _dynamicConfig.GetValueSafe<string>(serversApiPathResolvePath) ?? BasePath;
        }

        /// <summary>
        /// Path.ChangeExtension replaces an existing extension or adds one: "videos/intro.mp4"
        /// becomes "videos/intro.bik" when the format is Bik.
        /// </summary>
        private string AddVideoExtension(string videoPath)
        {
            return System.IO.Path.ChangeExtension(videoPath, _videoFileExtension);
        }

        /// <summary>
        /// Each video getter fills a config format string with the cache id as {0}, sets the
        /// configured extension and prefixes the resource base, so the result reflects the cache id
        /// at call time.
        /// </summary>
        public string GetInboxVideoTutorialUrl()
        {
            return RemoteAssetsPathBase +
                   AddVideoExtension(string.Format(_dynamicConfig.GetValue<string>("video_streaming:inbox_tutorial"), _cacheId));
        }

        public string GetAlbumPrologueVideoUrl()
        {
            return RemoteAssetsPathBase +
                   AddVideoExtension(string.Format(_dynamicConfig.GetValue<string>("video_streaming:album_prologue"), _cacheId));
        }

        public string GetAlbumWalkthroughVideoUrl()
        {
            return RemoteAssetsPathBase +
                   AddVideoExtension(string.Format(_dynamicConfig.GetValue<string>("video_streaming:album_walkthrough_video"), _cacheId));
        }

        /// <summary>
        /// {1} in the path_story format receives the album name.
        /// </summary>
        public string GetPathStoryVideoUrl(string albumName)
        {
            return RemoteAssetsPathBase +
                   AddVideoExtension(string.Format(_dynamicConfig.GetValue<string>("video_streaming:path_story"), _cacheId, albumName));
        }

        public string GetStarConverterVideoUrl()
        {
            return RemoteAssetsPathBase +
                   AddVideoExtension(string.Format(_dynamicConfig.GetValue<string>("video_streaming:star_converter_video"), _cacheId));
        }

        /// <summary>
        /// {1} receives the album name and {2} the group id.
        /// </summary>
        public string GetGroupCompletionVideoUrl(string albumName, string groupId)
        {
            return RemoteAssetsPathBase +
                   AddVideoExtension(string.Format(_dynamicConfig.GetValue<string>("video_streaming:group_completion_video"), _cacheId, albumName, groupId));
        }

        public string GetBingoBoardVideoUrl()
        {
            return RemoteAssetsPathBase +
                   AddVideoExtension(string.Format(_dynamicConfig.GetValue<string>("video_streaming:bingo_board_video"), _cacheId));
        }

        public string GetFourKingdomsMiniGameVideoUrl()
        {
            return RemoteAssetsPathBase +
                   AddVideoExtension(string.Format(_dynamicConfig.GetValue<string>("video_streaming:fourkingdoms_minigame"), _cacheId));
        }

        /// <summary>
        /// Affects video URLs built after this call; RemoteAssetsFullPath keeps whatever id it saw
        /// when it was first built.
        /// </summary>
        public void SetCacheId(int cacheId)
        {
            _cacheId = cacheId;
        }

        /// <summary>
        /// Appends a random number from 0 to int.MaxValue - 1 as an rnd query parameter, so
        /// repeated calls usually give different URLs. Example: "base" may become "base?rnd=12345".
        /// </summary>
        public string GetUniqueUrl(string baseUrl)
        {
            lock (UniqueUrlRandom)
            {
                return baseUrl + "?rnd=" + UniqueUrlRandom.Next(int.MaxValue).ToString();
            }
        }
        
        /// <summary>
        /// The communicator name is matched against ServerType names ignoring case, so "jackpot"
        /// maps to Jackpot. The service URL is then followed by the RPC method. A name with no
        /// matching member throws NotSupportedException.
        /// </summary>
        public string Resolve(RpcAddress rpcAddress)
        {
            if (Enum.TryParse(rpcAddress.ServerCommunicator.Name, true, out ServerType serverType))
            {
                return ResolveJsonServerPath(serverType) + rpcAddress.RpcMethod;
            }

            throw new NotSupportedException($"Server communicator {rpcAddress.ServerCommunicator.Name} is not supported");
        }
    }
}
