/*
 * Autofac module that registers the wild-related services for this slot: the wild counter, win
 * animation, sticky and fly icons, the transition facade, wild meters and their components. Most
 * are InstancePerLifetimeScope, so each scope shares one instance. Named registrations link parts
 * together: the wild data provider supplies the icons for the wild win animation provider, and
 * that provider is passed to the facade. Five meter controllers are built by hand with string
 * keys, and four of them are gathered into one meters controller.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.Win;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot332.ActionProvider;
using TelmeRia.Slot.Slot.Slot332.Configs;
using TelmeRia.Slot.Slot.Slot332.FlyIcons;
using TelmeRia.Slot.Slot.Slot332.Model;
using TelmeRia.Slot.Slot.Slot332.StickyIcons;
using TelmeRia.Slot.Slot.Slot332.Wild;
using TelmeRia.Slot.Slot.Slot332.Wild.BetChange;
using TelmeRia.Slot.Slot.Slot332.Wild.View;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot332.Module
{
    public class Slot332TransitionWildModule : Autofac.Module
    {
        /// <summary>
        /// Keys for named registrations, used both where a service is registered and where it is
        /// resolved within Load.
        /// </summary>
        public const string TransitionWildStopActionProvider = "TransitionWildStopActionProvider";
        public const string WinWildActionProvider = "WinWildActionProvider";
        public const string WildIconsProvider = "WildIconsProvider";

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot332WildCounterController>()
                .InstancePerLifetimeScope();

            #region ActionProvider

            // Registered both under a name and as itself. Its IWinAnimationIconsProvider parameter
            // resolves to Slot332WildDataProvider, which is registered under WildIconsProvider
            // further down.
            builder.RegisterType<SlotIconsWinAnimationProvider>()
                .Named<ISlotActionProvider>(WinWildActionProvider)
                .AsSelf()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWinAnimationIconsProvider>(WildIconsProvider))
                .InstancePerLifetimeScope();

            #endregion

            // No lifetime is set, so each resolve creates a new instance, and with ExternallyOwned
            // the container never disposes it.
            builder.RegisterType<Slot332BetChangePopupController>()
                .ExternallyOwned();
            
            builder.RegisterType<Slot332WildMeterBetChangeComponent>()
                .InstancePerLifetimeScope();
            
            // TypedParameter matches by type. Every string constructor parameter gets
            // "wild_sticky_holder" and every int parameter gets 0.
            builder.RegisterType<ReelsAreaIconMovementController>()
                .WithParameter(new Autofac.TypedParameter(typeof(string), "wild_sticky_holder"))
                .WithParameter(new Autofac.TypedParameter(typeof(int), 0))
                .As<IIconMovementController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<StickyIconController>()
                .As<IStickyIconController>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot332StickyIconsProcessController>()
                .InstancePerLifetimeScope();

            // No lifetime is set, so each resolve creates a new instance. Its IReelSoundModel must
            // be registered elsewhere under "RegularSounds".
            builder.RegisterType<Slot332TransitionWildStopActionProvider>()
                .Named<ISlotActionProvider>(TransitionWildStopActionProvider)
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"));

            builder.RegisterType<Slot332FlyIconsProcessController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot332FlyIconsTargetsProvider>()
                .InstancePerLifetimeScope();

            // The facade's ISlotActionProvider parameter receives the wild win animation provider
            // registered above.
            builder.RegisterType<Slot332TransitionWildControllerFacade>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<ISlotActionProvider>(WinWildActionProvider))
                .InstancePerLifetimeScope();
            
            // Built by lambda so the "rising_main" key string can be passed. It is reachable as
            // itself and by name, but the meters array below does not include it.
            builder.Register(c => new Slot332RisingMainWildMeterController(
                    c.Resolve<IResponseProvider<Slot332MaasSpinModel>>(),
                    c.Resolve<IResponseProvider<Slot332StartGameModel>>(),
                    c.Resolve<ISlotSceneProvider>(),
                    c.Resolve<Slot332WildConfig>(),
                    c.Resolve<IFramePulse>(),
                    "rising_main"))
                .AsSelf()
                .Named<ISlot332WildMeterController>("rising_main")
                .InstancePerLifetimeScope();

            builder.Register(c => new Slot332MainWildMeterViewController(
                    c.Resolve<ISlotSceneProvider>(),
                    c.Resolve<IFramePulse>(),
                    "main"))
                .AsSelf()
                .Named<ISlot332WildMeterController>("main")
                .InstancePerLifetimeScope();

            // The three plain meters below differ only by the key string passed to the same type,
            // so AsSelf resolves the one registered last ("gold").
            builder.Register(c => new Slot332WildMeterController(
                    c.Resolve<ISlotSceneProvider>(),
                    c.Resolve<IFramePulse>(),
                    "red"))
                .AsSelf()
                .Named<ISlot332WildMeterController>("red")
                .InstancePerLifetimeScope();

            builder.Register(c => new Slot332WildMeterController(
                    c.Resolve<ISlotSceneProvider>(),
                    c.Resolve<IFramePulse>(),
                    "purple"))
                .AsSelf()
                .Named<ISlot332WildMeterController>("purple")
                .InstancePerLifetimeScope();

            builder.Register(c => new Slot332WildMeterController(
                    c.Resolve<ISlotSceneProvider>(),
                    c.Resolve<IFramePulse>(),
                    "gold"))
                .AsSelf()
                .Named<ISlot332WildMeterController>("gold")
                .InstancePerLifetimeScope();

            // Autofac uses the last registration for a plain resolve, so resolving this type
            // returns the lambda-built instance below; this one still appears among IEnumerable
            // results.
            builder.RegisterType<Slot332WildMetersController>()
                .InstancePerLifetimeScope();

            // The meters are passed in this order: gold, purple, red, main.
            builder.Register(c =>
                new Slot332WildMetersController(new[]
                {
                    c.ResolveNamed<ISlot332WildMeterController>("gold"),
                    c.ResolveNamed<ISlot332WildMeterController>("purple"),
                    c.ResolveNamed<ISlot332WildMeterController>("red"),
                    c.ResolveNamed<ISlot332WildMeterController>("main")
                })).InstancePerLifetimeScope();
            
            // A single registration exposed two ways, so in one scope the self and named resolves
            // return the same instance.
            builder.RegisterType<Slot332WildDataProvider>()
                .AsSelf()
                .Named<IWinAnimationIconsProvider>(WildIconsProvider)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot332WildProgressionController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot332WildMeterStopPressedComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot332WildMeterInitComponent>()
                .InstancePerLifetimeScope();
        }
    }
}
