using System;

using Autofac;

using BrivaRix;

using Monosyne;
using Monosyne.Platform;

using Slots.Common;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Analytics.EventStreaming.Enums;
using Slots.Common.DeepLinks;
using Slots.Common.DeviceInfo;

using ZALVETIA.Common.DeepLinks;

namespace ZALVETIA.Common.Bootstrapper
{
    /// <summary>
    /// Builds the game's container when the game initializes: what the early bootstrapper made (device info,
    /// settings, event aggregators, deep links), the common services, then the vendor's and the platform's
    /// services and modules, the UI services and the notifications; then creates the global services.
    /// </summary>
    public abstract class BootstrapperBase : IDisposable
    {
        protected readonly EarlyBootstrapper _earlyBootstrapper;

        protected BootstrapperBase(EarlyBootstrapper earlyBootstrapper)
        {
            _earlyBootstrapper = earlyBootstrapper;
        }

        public IContainer Container { get; private set; }

        /// <summary>The platform's name at the reward service (OneReward).</summary>
        protected abstract string PlaytikaRewardPlatformId { get; }

        public IContainer Build(BrivaRixGame game)
        {
            var builder = new ContainerBuilder();

            RegisterEarlyServices(builder, game);
            RegisterCommonServices(builder, game);
            RegisterVendorServices(builder, game);
            RegisterPlatformServices(builder, game);
            RegisterPlatformModules(builder, game);
            RegisterUiServicesModule(builder);
            RegisterNotificationsModule(builder);

            Container = builder.Build();

            CreateGlobalServices(Container, game);

            return Container;
        }

        private void RegisterEarlyServices(ContainerBuilder builder, BrivaRixGame game)
        {
            builder.RegisterInstance(game).As<BrivaRixGame>().As<SlotsGame>().As<Game>().ExternallyOwned();
            builder.RegisterInstance(game.Platform).As<IPlatform>().ExternallyOwned();
            builder.RegisterInstance(_earlyBootstrapper).As<EarlyBootstrapper>().ExternallyOwned();
            builder.RegisterInstance(_earlyBootstrapper.DeviceInfo).As<ILantavexDeviceInfo>().ExternallyOwned();
            builder.RegisterInstance(_earlyBootstrapper.Settings).As<IKeyValueStorage>().ExternallyOwned();
            builder.RegisterInstance(_earlyBootstrapper.RootEventAggregator).ExternallyOwned();
            builder.RegisterInstance(_earlyBootstrapper.EarlyHttpClientFactory).ExternallyOwned();

            if (_earlyBootstrapper.VersionUpdateStatus != null)
                builder.RegisterInstance(_earlyBootstrapper.VersionUpdateStatus).ExternallyOwned();

            if (_earlyBootstrapper.DeepLinkHandler != null)
                builder.RegisterInstance(_earlyBootstrapper.DeepLinkHandler).As<DeepLinkHandler>().As<IDeepLinkHandler>().ExternallyOwned();
        }

        /// <summary>The services every platform shares.</summary>
        protected virtual void RegisterCommonServices(ContainerBuilder builder, BrivaRixGame game)
        {
            builder.RegisterType<EventAggregator>().As<IEventAggregator>().SingleInstance();
            builder.RegisterType<UserSettings>().SingleInstance();
            builder.Register(c => ApplicationTechnologyType.CS);
            builder.RegisterType<EventStreamController>().As<IEventStream>().SingleInstance();
        }

        protected abstract void RegisterVendorServices(ContainerBuilder builder, Game game);

        protected virtual void RegisterPlatformServices(ContainerBuilder builder, Game game)
        {
        }

        protected virtual void RegisterPlatformModules(ContainerBuilder builder, BrivaRixGame game)
        {
        }

        protected abstract void RegisterUiServicesModule(ContainerBuilder builder);

        protected abstract void RegisterNotificationsModule(ContainerBuilder builder);

        protected virtual void CreateGlobalServices(IContainer container, BrivaRixGame game)
        {
        }

        public virtual void Dispose()
        {
            Container?.Dispose();
            Container = null;
        }
    }
}
