/*
 * Autofac module that wires up machine 340, a multi-engine slot with a frenzy feature. Load runs
 * the base module, then popup, coin and spin-request wiring, then configuration, slot params and
 * the condition registrar, then the feature modules, and last a set of overrides. One main config
 * is loaded per scope, and its sections are exposed under several interfaces, so frenzy, cash-icon
 * and anticipation code share the same objects. Because later Autofac registrations become the
 * default for a service, the order of these calls decides which implementation is resolved.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Coins;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot340;
using TelmeRia.Slot.Slot.Slot340.Conditions;
using TelmeRia.Slot.Slot.Slot340.Configs;
using TelmeRia.Slot.Slot.Slot340.FakeReels;
using TelmeRia.Slot.Slot.Slot340.Footer;
using TelmeRia.Slot.Slot.Slot340.Frenzy;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Background;
using TelmeRia.Slot.Slot.Slot340.Frenzy.FakeReels;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Module;
using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Config;
using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Module;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Config;
using TelmeRia.Slot.Slot.Slot340.Modules;
using TelmeRia.Slot.Slot.Slot340.StartSlot;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot340BuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Base registrations come first so that the registrations below can replace them as
            // defaults.
            base.Load(builder);

            RegisterBaseModules(builder);

            RegisterConfiguration(builder);

            // PostConstruction runs on each new instance right after it is constructed. With
            // per-scope lifetime, that happens once per scope.
            builder.RegisterType<Slot340SlotParams>()
               .As<IGraphicsSlotParams>()
               .InstancePerLifetimeScope()
               .OnActivated(args =>
               {
                   args.Instance.PostConstruction();
               });

            builder.RegisterType<Slot340ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();

            builder.RegisterModule<Slot340CommonModule>();
            builder.RegisterModule<Slot340StateMachineModule>();
            builder.RegisterModule<Slot340FreeSpinsModule>();

            // The core frenzy module is registered before the collect, countdown and
            // machine-specific frenzy modules. If any of those register the same service, the
            // later registration becomes the default.
            RegisterFrenzyModules(builder);

            builder.RegisterModule<Slot340JackpotModule>();
            builder.RegisterModule<Slot340AnticipationModule>();
            builder.RegisterModule<Slot340FakeReelsModule>();

            // Registered last so that its types become the defaults over anything the modules
            // above register for the same services.
            RegisterOverrides(builder);
        }

        private void RegisterFrenzyModules(ContainerBuilder builder)
        {
            builder.RegisterModule<CoreFrenzyModule>();
            builder.RegisterModule<CollectFrenzyModule>();
            builder.RegisterModule<FrenzyCountdownPlayModeModule>();
            builder.RegisterModule<Slot340FrenzyModule>();
        }

        private void RegisterBaseModules(ContainerBuilder builder)
        {
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<CustomExtraWinModule>();
            builder.RegisterModule<TelmeRia.Shared.Slot.Footer.Modules.FooterCommonModule>();
            // The paytable controller is generic over the machine's dynamic popup type.
            // ExternallyOwned leaves its disposal to the caller rather than the container.
            builder.RegisterType<DynamicPaytablePopupWithCloseSoundController<Slot340DynamicPaytablePopup>>().As<PaytablePopupController>().ExternallyOwned();

            builder.RegisterModule<StartSlotPopupModule>();
            builder.RegisterType<Slot340ShowStartPopupState>().As<ISlot340ShowStartPopupState>().InstancePerLifetimeScope();
            builder.RegisterType<FrenzyStartSlotPopupValidator>().As<IStartSlotPopupValidator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot340ShowStartSlotPopupController>().As<ShowStartSlotPopupController>().ExternallyOwned();

            builder.RegisterType<SlotCoinsController>().As<ISlotCoinsController>().InstancePerLifetimeScope();
            builder.RegisterType<ResponseConverter>().InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();

            // Registered directly as the spin requestor, with no decorators around it in this
            // module.
            builder.RegisterType<MultiEngineSpinRequestor>().As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();
        }

        private void RegisterConfiguration(ContainerBuilder builder)
        {
            // Loads the main config for the current slot id once per lifetime scope. Every section
            // registration below resolves this object, so all sections share one load.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot340MainConfig>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot340MainConfig>().SlotConfig)
                .InstancePerLifetimeScope();

            // A single cash-icon config object serves three service types. A change made through
            // any one of these interfaces is therefore seen through the others in the same scope.
            builder.Register(c => c.Resolve<Slot340MainConfig>().CashIconsConfig)
                .AsSelf()
                .As<IMappedPaytableCashIconsConfig>()
                .As<ICashIconConfig>()
                .InstancePerLifetimeScope();

            // Exposed under three frenzy interfaces. RegisterOverrides registers this same section
            // again, and because that registration comes later, it is the one resolved by default.
            builder.Register(c => c.Resolve<Slot340MainConfig>().FrenzyConfig)
                .AsSelf()
                .As<IFrenzyCollectConfig>()
                .As<IFrenzyCountdownConfig>()
                .As<IFrenzyFakeReelsConfig>()
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot340MainConfig>().JackpotsConfig)
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot340MainConfig>().FreeSpinsConfig)
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot340MainConfig>().AnticipationConfig)
                .AsSelf()
                .As<IAnticipationConfig>()
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot340MainConfig>().BackgroundConfig)
                .AsSelf()
                .As<IFrenzyBackgroundConfig>()
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot340MainConfig>().LandingIconsConfig)
                .AsSelf()
                .As<ILandingIconsConfig>()
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot340MainConfig>().MysteryReplacementConfig)
                .AsSelf()
                .As<ISlot340MysteryReplacementConfig>()
                .InstancePerLifetimeScope();
        }

        private void RegisterOverrides(ContainerBuilder builder)
        {
            // AutoActivate builds the controller as soon as the container is built, even if
            // nothing depends on it. It is also exposed as IFrenzyBackgroundController.
            builder.RegisterType<Slot340BackgroundController>()
                .AsSelf()
                .AutoActivate()
                .As<IFrenzyBackgroundController>()
                .InstancePerLifetimeScope();

            // Repeats the FrenzyConfig registration made earlier. As the later registration it
            // becomes the default for these interfaces, and both registrations read the same
            // property of the per-scope main config.
            builder.Register(c => c.Resolve<Slot340MainConfig>().FrenzyConfig)
                .AsSelf()
                .As<IFrenzyCollectConfig>()
                .As<IFrenzyCountdownConfig>()
                .As<IFrenzyFakeReelsConfig>()
                .InstancePerLifetimeScope();

            // Replaces the footer event sender with the machine's own subclass.
            builder.RegisterType<Slot340FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
        }
    }
}
