/*
 * Builds the Slot321 container on top of the multi-engine components module: a footer win amount
 * controller, configuration objects, shared slot components, then feature modules. Every
 * sub-config is read from one Slot321MainConfig per lifetime scope. That main config is loaded
 * through ISlotConfigManager for the current slot id, so all pieces within a scope come from the
 * same load. Registrations made here after the base module's become Autofac's default for any
 * service both provide.
 */
using Autofac;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot290.Slot;
using TelmeRia.Slot.Slot.Slot321;
using TelmeRia.Slot.Slot.Slot321.Config;
using TelmeRia.Slot.Slot.Slot321.Conditions;
using TelmeRia.Slot.Slot.Slot321.Footer;
using TelmeRia.Slot.Slot.Slot321.Modules;
using TelmeRia.Slot.Slot.Slot321.ReelHighlighter;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Coins;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.ReelNetAPI.Module;
using TelmeRia.Slot.Footer;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Slot.Slot277.StartPopup;
using Monosyne;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot321BuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            // the footer's win amount controller, as FooterCommonModule registers it (its footer controller takes it)
            builder.RegisterType<TelmeRia.Shared.Slot.Footer.WinAmount.FooterWinAmountController>().As<TelmeRia.Shared.Slot.Footer.WinAmount.IFooterWinAmountController>().As<TelmeRia.Shared.Slot.Footer.WinAmount.IFooterWinAmountCalculatorController>().InstancePerLifetimeScope();

            // Configuration and base components are registered before the feature modules, so a
            // module below that registers the same service overrides these.
            RegisterConfiguration(builder);
            RegisterBaseModules(builder);

            builder.RegisterModule<CustomExtraWinModule>();
            builder.RegisterModule<CustomSuperWinModule>();

            builder.RegisterModule<Slot321AnticipationModule>();
            builder.RegisterModule<Slot321StateMachineModule>();
            builder.RegisterModule<Slot321WheelModule>();
            builder.RegisterModule<Slot321FakeReelsModule>();
            builder.RegisterModule<Slot321CommonModule>();
            builder.RegisterModule<Slot321FreeSpinsModule>();
        }

        private void RegisterConfiguration(ContainerBuilder builder)
        {
            // The lambda runs on the first resolve in a lifetime scope and the result is cached
            // for that scope. The slot id is read from ICurrentSlotIdStorage at that moment, not
            // when the container is built.
            builder.Register(c =>
                    c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot321MainConfig>(
                        c.Resolve<TelmeRia.Shared.Slot.ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();

            // Register without As exposes the lambda's declared return type. Here that is the
            // SlotConfig property's type, taken from the same scoped main config.
            builder.Register(c => c.Resolve<Slot321MainConfig>().SlotConfig)
                .InstancePerLifetimeScope();

            // AsSelf together with As<IAnticipationConfig> lets consumers ask for either the
            // concrete type or the interface, and both get the one instance for the scope.
            builder.Register(c => c.Resolve<Slot321MainConfig>().AnticipationConfig)
                .AsSelf()
                .As<IAnticipationConfig>()
                .InstancePerLifetimeScope();
                
            builder.Register(c => c.Resolve<Slot321MainConfig>().LandingIconsConfig)
                .AsSelf()
                .As<ILandingIconsConfig>()
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot321MainConfig>().WheelConfig)
                   .AsSelf()
                   .InstancePerLifetimeScope();
                
            builder.Register(c => c.Resolve<Slot321MainConfig>().NoWinViewReelsConfig)
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot321ConditionRegistrar>()
                .As<TelmeRia.Core.Conditions.IConditionRegistrar>()
                .InstancePerLifetimeScope();
                
            // OnActivated runs PostConstruction right after the constructor, before the instance
            // is handed to any consumer.
            builder.RegisterType<Slot321SlotParams>().InstancePerLifetimeScope().OnActivated(h => h.Instance.PostConstruction()); // its params defined, as 293's module does
            
            // Forwards IGraphicsSlotParams to the scoped Slot321SlotParams instead of registering
            // the type again. Both lookups then share one instance, and PostConstruction runs once
            // per scope.
            builder.Register(c => c.Resolve<Slot321SlotParams>())
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();
        }

        private void RegisterBaseModules(ContainerBuilder builder)
        {
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<StartSlotPopupModule>();
            builder.RegisterModule<ModifiableProvidersRegistrarModule>();
            
            builder.RegisterType<InfoTooltipComponent>().InstancePerLifetimeScope();
            
            // Requests for SlotCenteringComponent receive a SlotCenteringComponentLayout.
            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<SlotCoinsController>()
                .As<ISlotCoinsController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot321FooterController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot321ReelHighlighterController>()
                .InstancePerLifetimeScope();

            // The generic footer is closed over Slot321PortraitFooter and handed out wherever a
            // FooterComponent is requested.
            builder.RegisterType<Slot321PortraitFooterComponent<Slot321PortraitFooter>>()
                   .As<FooterComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot321FooterEventSenderComponent>()
                .As<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();
                
            // Built by hand because, besides the resolved DeviceScreen, the constructor takes
            // fixed vectors: (-153, -45) and a uniform (1.51, 1.51).
            builder.Register(c => new Slot290ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-153f, -45f), new Vector2D(1.51f, 1.51f)))
                .As<ScaleComponent>()
                .InstancePerLifetimeScope();
                
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();

            // The start popup is validated by the Slot277 validator through
            // IStartSlotPopupValidator.
            builder.RegisterType<Slot277StartSlotPopupValidator>()
                .As<IStartSlotPopupValidator>()
                .InstancePerLifetimeScope();
        }
    }
}
