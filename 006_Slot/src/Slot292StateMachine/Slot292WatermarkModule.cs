/*
 * Wires the Slot292 watermark feature into Autofac, mostly by reusing Slot270 watermark types and
 * adding Slot292 variants for sticky watermarks, limits, sounds, dimming, indicators and fly
 * actions. Every registration is one instance per lifetime scope, so a type resolved under several
 * interfaces shares a single object within a scope. Several string constructor arguments are
 * supplied as TypedParameters, which Autofac matches by the string type rather than by parameter
 * name.
 */
using Autofac;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Slot.Slot.Slot270.StickyWatermarks;
using TelmeRia.Slot.Slot.Slot270.Watermark;
using TelmeRia.Slot.Slot.Slot270.Configs;
using TelmeRia.Slot.Slot.Slot270.Popups;
using TelmeRia.Slot.Slot.Slot292.Watermark;
using TelmeRia.Slot.Slot.Slot292.StickyIcons;
using TelmeRia.Slot.Slot.Slot270;
using TelmeRia.Shared.Slot.Watermarks;

namespace TelmeRia.Slot.Slot.Slot292.Modules
{
    public class Slot292WatermarkModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Pulls in the generic watermark module for Slot270WaterItem before the specific
            // registrations that follow.
            builder.RegisterModule<WatermarkModule<Slot270WaterItem>>();

            // The icons config is read from Slot292Config's WatermarkIconsConfig property, so
            // Slot292Config must be resolvable in the same container.
            builder.Register(c => c.Resolve<Slot292Config>().WatermarkIconsConfig)
                .As<IWatermarkIconsConfig>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot270WatermarkComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270WatermarkController>().AsSelf().InstancePerLifetimeScope();
            // One object answers both the data provider and the initialize-state provider
            // interfaces.
            builder.RegisterType<Slot270WatermarkIconDataProvider>()
                .As<IWatermarkDataProvider<Slot270WaterItem>>()
                .As<IWatermarkInitializeStateProvider>()
                .InstancePerLifetimeScope();
                
            // Likewise, one object serves as itself, as the state provider and as the initializer.
            builder.RegisterType<Slot270WatermarkStateProvider>()
                .AsSelf()
                .As<IWatermarkStateProvider<Slot270WaterItem>>()
                .As<IWatermarkInitializer>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot292DenominationFeatureStateProvider>()
                .As<IDenominationFeatureStateProvider>()
                .InstancePerLifetimeScope();

            // Two types are registered for IStickyWatermarkController: a single resolve yields the
            // later Slot292 one, and a collection resolve yields both.
            builder.RegisterType<Slot270StickyWatermarkController>()
                .As<IStickyWatermarkController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot270IconsPositionProvider>()
                .As<ISlotIconsPositionProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot292StickyWatermarkController>()
                .As<IStickyWatermarkController>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot270StickyWatermarkLoader>()
                .As<ISlot270StickyWatermarkLoader>()
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From("StickyWatermarkHolder"));
            
            builder.RegisterType<Slot292WatermarkIconIdsProvider>()
                .As<IWatermarkIconIdsProvider>()
                .InstancePerLifetimeScope();
       
            // These controllers are registered only as their concrete types.
            builder.RegisterType<Slot292AdditionalStickyWatermarkController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot292WatermarkMaxLimitController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot270MaxWatermarkPopupController>().InstancePerLifetimeScope();
        
            builder.RegisterType<Slot292WatermarkLandingSoundProvider>().InstancePerLifetimeScope();
        
            // The engine controller can be resolved both as its interface and as itself, and
            // receives "WatermarkHolder" as its string argument.
            builder.RegisterType<WatermarkEngineController<Slot270WaterItem>>()
                .As<IWatermarkEngineController>()
                .AsSelf()
                .WithParameter(TypedParameter.From("WatermarkHolder"))
                .InstancePerLifetimeScope();

            // Each of the next four registrations hands one fixed string to its type's string
            // constructor parameter.
            builder.RegisterType<Slot292StickyWatermarkLandingStateProvider>()
                .As<IStickyWatermarkLandingStateProvider>()
                .WithParameter(TypedParameter.From("landing_"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot292ReelsDimmerController>()
                .WithParameter(TypedParameter.From("ScatterPickComponent"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot292WatermarkIndicatorController>()
                .WithParameter(TypedParameter.From("WatermarkIndicatorComponent"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot292FlyActionProvider>()
                .As<IFlyActionProvider>()
                .WithParameter(TypedParameter.From("FlyStickyIconsHolder"))
                .InstancePerLifetimeScope();
        }
    }
}
