/*
 * Select flavour of the Android bootstrapper. Its overrides add the store-specific services and
 * modules to the Autofac container, and it starts the Pras purchase service once the global
 * services exist. The marketplace and the payments module both need the early bootstrapper to be a
 * SelectEarlyBootstrapper, whose Pras config they reuse.
 */
using Android.Content;

using Autofac;

using BrivaRix.Android.Select.PlatformModules;
using BrivaRix.Android.Select.CompositionModules;

using ZALVETIA.Android.Select;
using ZALVETIA.Android.Select.Payments;
using ZALVETIA.Android.Select.CompositionModules;
using ZALVETIA.Android.Common.Analytics.NativeCrashHandler;

using ZALVETIA.Common.Advertising;
using ZALVETIA.Common.Advertising.Abstract;
using ZALVETIA.Common.BootstrapperModules;
using ZALVETIA.Common.Bootstrapper;
using ZALVETIA.Common.Factories;
using ZALVETIA.Common.Utils;

using InAppPurchases.Pras;

using Monosyne;

using Slots.Android.Common;
using Slots.Android.Google.AppsFlyer;
using Slots.Android.Google;

using Slots.Common;
using Slots.Common.API;
using Slots.Common.Analytics.Network;
using Slots.Common.AppsFlyer;
using Slots.Common.Payments.Abstract;
using Slots.Common.PaymentsV2;
using Slots.Common.Config;

using Core.Network;
using Core;

using Playtika.Http;
using Playtika.Serialization;

using Slots.Common.Network;
using Psf.PaymentFlow;
using Psf.PaymentFlow.EPayments;
using Psf.Payments.EPayments;
using UserService.Authorization;

namespace BrivaRix.Android.Select {
	public class SelectBootstrapper : AndroidBootstrapper {
        public SelectBootstrapper(MainActivity activity, EarlyBootstrapper earlyBootstrapper)
            : base(activity, earlyBootstrapper) {
        }

        protected override string PlaytikaRewardPlatformId => "Select";

        protected override void RegisterVendorServices(ContainerBuilder builder, Game game)
        {
            // The cast throws InvalidCastException at resolve time if the activity made a
            // different early bootstrapper; one shared instance keeps a single aggregator
            // listener.
            builder.Register<IApplicationMarketplace>(c => new SelectApplicationMarketplace(((SelectEarlyBootstrapper)_earlyBootstrapper).PrasConfig, _activity, c.Resolve<IPaymentServiceApi>(), c.Resolve<IEventAggregator>()))
                   .SingleInstance();

            builder.RegisterType<AppsFlyerGoogleService>().As<IAppsFlyerService>().SingleInstance();
        }

        protected override void RegisterPlatformServices(ContainerBuilder builder, Game game)
        {
            // Base registrations go first; the advertising listener below has no lifetime set, so
            // Autofac builds a new one on each resolve.
            base.RegisterPlatformServices(builder, game);
            builder.RegisterType<AdvertisingMessageListenerStub>().As<IAdvertisingMessageListener>();
            builder.Register(c => new AndroidNetworkConnectionManager(_activity.ApplicationContext, c.Resolve<INetworkStatusMonitor>())).As<IPlatformNetworkConnectionManager>().SingleInstance();
        }
        
        protected override void RegisterPlatformModules(ContainerBuilder builder, BrivaRixGame game)
        {
            base.RegisterPlatformModules(builder, game);
			
            // Payments for the Pras store, plus a native crash handler keyed by the Select crash
            // reporting app id.
            builder.RegisterModule(new SelectPaymentsModule(_earlyBootstrapper));
            builder.RegisterModule(new AndroidNativeCrashHandlerModule(SelectNativeCrashesHockeyConfig.HockeyAppId, _earlyBootstrapper, _activity));
        }
        
        protected override void RegisterUiServicesModule(ContainerBuilder builder)
        {
            builder.RegisterModule(new SelectUiServicesModule(_activity));
            // Registered without SingleInstance, so each resolve builds a controller on the
            // application context with the current DynamicConfig.
            builder.Register(c => new AndroidFacebookMessengerController(Activity.ApplicationContext, c.Resolve<DynamicConfig>()))
                .As<IFacebookMessengerController>();
        }

        protected override void RegisterNotificationsModule(ContainerBuilder builder)
        {
            builder.RegisterModule(new AndroidSelectPushNotificationsModule(_activity));
        }

        protected override void CreateGlobalServices(IContainer container, BrivaRixGame game) {
            base.CreateGlobalServices(container, game);
            // Resolves the same singleton PrasPurchaseService that the decorator and the facade
            // wrap and starts its Initialize without awaiting it; this runs after the base has
            // created the global services.
            container.Resolve<PrasPurchaseService>().Initialize();
        }
    }
}
