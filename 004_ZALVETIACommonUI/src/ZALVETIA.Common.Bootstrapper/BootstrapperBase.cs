/*
 * Assembles the game's Autofac container in one fixed pass. Build first parses a generated
 * dynamic-config JSON, then runs the register steps in order, builds the container, and only then
 * resolves the services that start work. Instances handed over by the game and the
 * EarlyBootstrapper are registered as externally owned, so disposing the container leaves them
 * alive. Subclasses fill the abstract vendor, UI and notification steps and may extend the virtual
 * ones. Because the last Autofac registration of a service becomes its default, anything they
 * register replaces the common registration of the same service.
 */
using System;
using System.Collections.Generic;

using ApiCommunication.API.Infra;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;

using Autofac;
using Slots.Common.Machines;

using BrivaRix;

using Core.Http;
using Core.Network;

using Monosyne;
using Monosyne.Platform;

using Newtonsoft.Json.Linq;

using Slots.Common;
using Slots.Common.API;
using Slots.Common.API.Abstract;
using Slots.Common.API.Analytics;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Analytics;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Analytics.EventStreaming.Enums;
using Slots.Common.Analytics.EventStreaming.Loading;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Config;
using Slots.Common.DeepLinks;
using Slots.Common.DeviceInfo;
using Slots.Common.FeatureChecker;
using Slots.Common.Lobby;
using Slots.Common.GoogleAdWords;
using Slots.Common.Managers;
using Slots.Common.Managers.TotalRewardSocial;
using Slots.Common.Network;
using Slots.Common.Scene.Components;
using Slots.Common.NetworkV2.Json;
using Slots.Common.Notifications.Analytics;
using Slots.Common.Utils;

using ZALVETIA.Common.DeepLinks;
using ZALVETIA.Common.Managers.TotalRewardSocial;

using XLog;

namespace ZALVETIA.Common.Bootstrapper
{
    /// <summary>
    /// Builds the game's container when the game initializes: what the early bootstrapper made (device info,
    /// settings, event aggregators, deep links), the common services, then the vendor's and the platform's
    /// services and modules, the UI services and the notifications; then creates the global services.
    /// </summary>
    public abstract class BootstrapperBase : IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BootstrapperBase));

        /// <summary>
        /// Supplies the objects built before the container (device info, settings, aggregator, HTTP
        /// factory, deep links); RegisterEarlyServices hands them to the container without taking
        /// ownership.
        /// </summary>
        protected readonly EarlyBootstrapper _earlyBootstrapper;

        protected BootstrapperBase(EarlyBootstrapper earlyBootstrapper)
        {
            _earlyBootstrapper = earlyBootstrapper;
        }

        public IContainer Container { get; private set; }

        /// <summary>The game's dynamic config, there before the container (the modules that read it take it).</summary>
        public DynamicConfig DynamicConfig { get; private set; }

        /// <summary>The platform's name at the reward service (OneReward).</summary>
        protected abstract string PlaytikaRewardPlatformId { get; }

        public IContainer Build(BrivaRixGame game)
        {
            // Must run before RegisterCommonServices, which registers this very instance as
            // DynamicConfig and IDynamicConfig; the JSON text comes from the overridable
            // CreateDynamicConfig.
            DynamicConfig = new DynamicConfig(new DynamicConfigJsonParser(), CreateDynamicConfig());

            var builder = new ContainerBuilder();

            // Order matters: for a service registered more than once Autofac resolves the last
            // registration, so the vendor, platform, UI and notification steps can replace the
            // common defaults.
            RegisterEarlyServices(builder, game);
            RegisterCommonServices(builder, game);
            RegisterVendorServices(builder, game);
            RegisterPlatformServices(builder, game);
            RegisterPlatformModules(builder, game);
            RegisterUiServicesModule(builder);
            RegisterNotificationsModule(builder);

            Container = builder.Build();

            // Runs only after Build because it resolves from the finished container, which is
            // already stored in Container by then.
            CreateGlobalServices(Container, game);

            return Container;
        }

        private void RegisterEarlyServices(ContainerBuilder builder, BrivaRixGame game)
        {
            // One game object answers for three type names; ExternallyOwned keeps the container's
            // Dispose from disposing the game or the other handed-in instances below.
            builder.RegisterInstance(game).As<BrivaRixGame>().As<SlotsGame>().As<Game>().ExternallyOwned();
            builder.RegisterInstance(game.Platform).As<IPlatform>().ExternallyOwned();
            builder.RegisterType<Monosyne.Input.TouchTranslator>().As<Monosyne.Input.AbstractTouchTranslator>().SingleInstance();
            builder.RegisterInstance(game.FramePulse).As<IFramePulse>().ExternallyOwned();
            builder.RegisterInstance(game.ComponentManager).As<IComponentManager>().ExternallyOwned();
            builder.RegisterInstance(_earlyBootstrapper).As<EarlyBootstrapper>().ExternallyOwned();
            builder.RegisterInstance(_earlyBootstrapper.DeviceInfo).As<ILantavexDeviceInfo>().ExternallyOwned();
            builder.RegisterInstance(_earlyBootstrapper.Settings).As<IKeyValueStorage>().ExternallyOwned();
            // Exposed as IConsistentKeyValueStorage only when the settings object implements it;
            // otherwise resolving that service fails unless it is asked for as optional.
            if (_earlyBootstrapper.Settings is IConsistentKeyValueStorage consistentSettings)
                builder.RegisterInstance(consistentSettings).As<IConsistentKeyValueStorage>().ExternallyOwned();
            builder.RegisterInstance(_earlyBootstrapper.RootEventAggregator).ExternallyOwned();
            builder.RegisterInstance(_earlyBootstrapper.EarlyHttpClientFactory).ExternallyOwned();

            // VersionUpdateStatus and DeepLinkHandler are set only by
            // EarlyBootstrapper.Initialize; while they are still null they are left out rather
            // than registered as null.
            if (_earlyBootstrapper.VersionUpdateStatus != null)
                builder.RegisterInstance(_earlyBootstrapper.VersionUpdateStatus).ExternallyOwned();

            if (_earlyBootstrapper.DeepLinkHandler != null)
                builder.RegisterInstance(_earlyBootstrapper.DeepLinkHandler).As<DeepLinkHandler>().As<IDeepLinkHandler>().ExternallyOwned();
        }

        /// <summary>The services every platform shares.</summary>
        protected virtual void RegisterCommonServices(ContainerBuilder builder, BrivaRixGame game)
        {
            // The container's own aggregator, separate from the early RootEventAggregator
            // registered above; the same singleton serves both IEventAggregator and
            // IEventPublisher.
            builder.RegisterType<EventAggregator>().As<IEventAggregator>().As<IEventPublisher>().SingleInstance();
            builder.RegisterType<UserSettings>().SingleInstance();
            // No lifetime is given, so the lambda runs on each resolve; it always yields the same
            // enum value CS.
            builder.Register(c => ApplicationTechnologyType.CS);
            builder.RegisterType<NetworkStatusMonitor>().As<INetworkStatusMonitor>().SingleInstance();
            builder.RegisterType<HttpService>().As<IHttpService>().SingleInstance();

            builder.RegisterType<DynamicConfigJsonParser>().As<IDynamicConfigParser>().SingleInstance();
            // The instance created in Build, registered under its class and its interface; the
            // container does not dispose it.
            builder.RegisterInstance(DynamicConfig)
                .AsSelf()
                .As<IDynamicConfig>()
                .ExternallyOwned();
            builder.RegisterType<SegmentationClientController>().As<ISegmentationClientController>().SingleInstance();

            builder.RegisterType<ExperienceController>().As<IExperienceController>().SingleInstance();
            builder.RegisterType<GameSession>().As<IGameSession>().SingleInstance();
            builder.RegisterType<LobbyV2Checker>().As<ILobbyV2Checker>().SingleInstance();
            builder.RegisterType<TrsController>().As<ITrsController>().SingleInstance();

            RegisterApiServices(builder);

            builder.RegisterType<AssetsPhpApi>().SingleInstance();
            builder.RegisterType<GameSettingsApi>().As<IGameSettingsApi>().SingleInstance();
            builder.RegisterType<EventStreamApi>().SingleInstance();
            builder.RegisterType<EventSender>().SingleInstance();
            builder.RegisterType<CachedConfigController>().As<ICachedConfigController>().SingleInstance();
            builder.RegisterType<BrowserInfoAwarener>().As<IBrowserInfoAwarener>().SingleInstance();
            builder.RegisterType<EventStreamController>().As<IEventStream>().SingleInstance();
            builder.RegisterType<FeaturesErrorsEventStream>().As<IFeaturesErrorsEventStream>().SingleInstance();
            builder.RegisterType<TelmeRia.Shared.Maas.EventStream.MaasMessagingEventStream>().As<TelmeRia.Shared.Maas.EventStream.IMaasMessagingEventStream>().SingleInstance();
            builder.RegisterType<SegmentationClientController>().As<ISegmentationClientController>().SingleInstance();
            builder.RegisterType<DynamicConfigController>().As<IDynamicConfigController>().SingleInstance();
            builder.RegisterType<GameLoadingEventStream>().As<IGameLoadingEventStream>().SingleInstance();
            builder.RegisterType<NotificationsEventStreamController>().SingleInstance();
            builder.RegisterType<DeeplinkEventStream>().As<IDeeplinkEventStream>().SingleInstance();

            // What the game starts once it is up (MainActivity): the deep-link controller, through the late initializer.
            builder.RegisterType<DeepLinkController>().As<IDeepLinkController>().SingleInstance();
            // ResolveOptional yields null when no social service or AdWords service is registered,
            // so platforms without them still build the initializer; the user settings and the
            // deep-link controller are required.
            builder.Register(c => new LateInitializerBase(
                    c.ResolveOptional<ISocialService>(),
                    c.Resolve<UserSettings>(),
                    c.ResolveOptional<IGoogleAdWords>(),
                    c.Resolve<IDeepLinkController>()))
                .As<ILateInitializer>()
                .SingleInstance();
        }

        /// <summary>
        /// The APIs' request conveyor (IRequestConveyorWithAnalytics): the RPC goes through ApiCommunication's
        /// conveyor (its HTTP status and logging steps) and request manager to the URI that RequestUriResolver
        /// gives from the dynamic config's servers, as the machines' Maas modules build it.
        /// </summary>
        private static void RegisterApiServices(ContainerBuilder builder)
        {
            // One RequestUriResolver singleton serves both resolver interfaces; Mp4 is supplied by
            // type as its VideoFileType constructor argument.
            builder.RegisterType<RequestUriResolver>()
                .WithParameter(TypedParameter.From(VideoFileType.Mp4))
                .As<IUriResolver>()
                .As<IApiUriResolver>()
                .SingleInstance();
            builder.RegisterType<JsonFormatter>().As<IDtoFormatter>().SingleInstance();
            // Built by hand so the manager receives the API resolver interface, which resolves to
            // that same resolver singleton.
            builder.Register(c => new ApiRequestManager(c.Resolve<IApiUriResolver>())).SingleInstance();
            builder.RegisterType<HttpStatusRequestConveyorStep>().SingleInstance();
            builder.RegisterType<LoggingRequestConveyorStep>().SingleInstance();
            // The conveyor wraps the request manager; its Steps list holds the HTTP-status step
            // and then the logging step, both singletons shared with anything else that resolves
            // them.
            builder.Register(c => new RequestConveyor(c.Resolve<ApiRequestManager>())
                {
                    Steps = new List<IRequestConveyorStep>
                    {
                        c.Resolve<HttpStatusRequestConveyorStep>(),
                        c.Resolve<LoggingRequestConveyorStep>()
                    }
                })
                .As<IRequestConveyor>()
                .SingleInstance();
            builder.RegisterType<ClientServerErrorEventStream>().As<IClientServerErrorEventStream>().SingleInstance();
            builder.RegisterType<PauseResumeController>().As<IPauseResumeController>().SingleInstance();
            builder.RegisterType<StubMachineServiceController>().As<IMachineCheatServiceController>().SingleInstance();
            builder.RegisterType<RequestConveyorWithAnalytics>().As<IRequestConveyorWithAnalytics>().SingleInstance();
            builder.RegisterType<RequestConveyorWithSessionCheck>().As<IRequestConveyorWithSessionCheck>().SingleInstance();
            builder.RegisterType<UserInfoApi>().As<IUserInfoApi>().SingleInstance();
            builder.RegisterType<UserScoreApi>().As<IUserScoreApi>().SingleInstance();
            builder.RegisterType<LobbyServiceApi>().As<ILobbyServiceApi>().SingleInstance();
            builder.RegisterType<LobbyService>().As<ILobbyService>().SingleInstance();
            builder.RegisterType<FeaturesCheckerApi>().As<IFeaturesCheckerApi>().SingleInstance();
            builder.RegisterType<FeaturesChecker>().As<IFeaturesChecker>().SingleInstance();

            // Registered after the types above, so wherever these modules register one of the same
            // services, their registration becomes the default.
            builder.RegisterModule<TelmeRia.Slot.BootstrapperModules.SlotServicesModule>();
            builder.RegisterModule<TelmeRia.Shared.Services.SlotServicesModule>();
        }

        /// <summary>The setting that names where the game's servers answer: a URL on this machine.</summary>
        public const string ServerUrlSetting = "LANTAVEX_SERVER_URL";

        /// <summary>The servers' address when the setting names none: this machine.</summary>
        public const string DefaultServerUrl = "http://127.0.0.1:18080/";

        /// <summary>
        /// Read on every access, so a change to the environment variable shows on the next read.
        /// </summary>
        public static string ServerUrl
        {
            get
            {
                var url = Environment.GetEnvironmentVariable(ServerUrlSetting);
                // A blank or missing value falls back to the default; otherwise surrounding spaces
                // are trimmed.
                url = string.IsNullOrWhiteSpace(url) ? DefaultServerUrl : url.Trim();
                // Guarantees a trailing slash so that path segments can be appended directly: a
                // setting of " abc " becomes "abc/", while the default already ends with a slash
                // and is returned as is.
                return url.EndsWith("/") ? url : url + "/";
            }
        }

        /// <summary>
        /// The game's dynamic config (DynamicConfig): its common servers (the API and PHP servers, the
        /// resources) at the address that the server setting names, the social and other sections, one stage.
        /// </summary>
        protected virtual string CreateDynamicConfig()
        {
            // Read once so that all three servers and the reward URL share one value even if the
            // variable changes during the build.
            var serverUrl = ServerUrl;

            // The three server keys all point at the same base, and the services are told apart
            // only by their path suffixes. The reward URL is that base plus onereward, which joins
            // cleanly because ServerUrl ends with a slash. The social section is empty, and the
            // only stage is Prod, with no overrides.
            return new JObject
            {
                ["common"] = new JObject
                {
                    ["servers"] = new JObject
                    {
                        ["api_server"] = serverUrl,
                        ["php_server"] = serverUrl,
                        ["resources_server"] = serverUrl,
                        ["casino_service_path"] = "casino/",
                        ["assets_php_service_path"] = string.Empty,
                        ["event_stream_service_path"] = "eventstream/",
                        ["user_service_path"] = "user-service/",
                        ["payment_page_service_path"] = "paymentpage/",
                        ["internal_purchase_service_path"] = "internalpurchase/",
                        ["maas_machine_service_path"] = "maas/",
                        ["vellatix_service_path"] = "vellatix/342/",
                        ["smart_bet_service_path"] = "smartbet/",
                        ["segmentation_service_path"] = "segmentation/"
                    },
                    ["social"] = new JObject(),
                    ["other"] = new JObject
                    {
                        ["one_reward_url"] = serverUrl + "onereward"
                    }
                },
                ["stage_specific"] = new JObject
                {
                    ["Prod"] = new JObject()
                }
            }.ToString();
        }

        /// <summary>
        /// Every subclass must supply this step; it runs after the common services, so its
        /// registrations win for shared service types.
        /// </summary>
        protected abstract void RegisterVendorServices(ContainerBuilder builder, Game game);

        /// <summary>
        /// Optional hooks with empty defaults; Build runs them after the vendor step.
        /// </summary>
        protected virtual void RegisterPlatformServices(ContainerBuilder builder, Game game)
        {
        }

        protected virtual void RegisterPlatformModules(ContainerBuilder builder, BrivaRixGame game)
        {
        }

        /// <summary>
        /// These required steps run last among the registrations, after the platform modules.
        /// </summary>
        protected abstract void RegisterUiServicesModule(ContainerBuilder builder);

        protected abstract void RegisterNotificationsModule(ContainerBuilder builder);

        /// <summary>
        /// An override that skips this base call leaves the event stream uninitialized.
        /// </summary>
        protected virtual void CreateGlobalServices(IContainer container, BrivaRixGame game)
        {
            // Not awaited: InitializeEventStream is async void, so Build returns as soon as its
            // first await yields.
            InitializeEventStream(container.Resolve<IEventStream>());
        }

        /// <summary>
        /// The event stream starts with the config included in the build (or the one cached), then takes the
        /// server's; events written before wait for it.
        /// </summary>
        private static async void InitializeEventStream(IEventStream eventStream)
        {
            try
            {
                // Early initialization must finish before the full one starts; a failure in either
                // skips the rest and is only logged as a warning, so no exception leaves this
                // method.
                await eventStream.EarlyInitializeAsync();
                await eventStream.InitializeAsync();
            }
            catch (Exception e)
            {
                Log.Warn("Event stream was not initialized", e);
            }
        }

        /// <summary>
        /// Externally owned instances survive the disposal; nulling Container makes a second
        /// Dispose a no-op and makes a later read of Container return null.
        /// </summary>
        public virtual void Dispose()
        {
            Container?.Dispose();
            Container = null;
        }
    }
}
