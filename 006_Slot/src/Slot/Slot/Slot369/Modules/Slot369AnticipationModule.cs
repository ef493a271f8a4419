/*
 * Wires the Slot369 anticipation feature into the Autofac container: it pulls in the shared
 * anticipation module, then registers the game's provider, per-reel calculator, controller and
 * reel anticipator factory. The controller and the factory are built by lambdas because each also
 * needs the AnticipationIcons list from Slot369AnticipationConfig, which is resolved alongside the
 * other services. Every registration is InstancePerLifetimeScope, so the parts within one scope
 * share a single instance.
 */
using Autofac;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Slot.Scene;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Slot.Slot.Slot369.Anticipation;
using TelmeRia.Slot.Slot.Slot369.Config;
using TelmeRia.Core;

namespace TelmeRia.Slot.Slot.Slot369.Modules
{
    public class Slot369AnticipationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Autofac makes the last registration the default for a service, so the registrations
            // below take precedence over any that this module makes for the same services.
            builder.RegisterModule<AnticipationModule>();
            builder.RegisterType<AnticipationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnticipationProvider>().As<IAnticipationProvider>().InstancePerLifetimeScope();
            builder.RegisterType<OnePerReelCalculator>().As<IAnticipatorCalculator>().InstancePerLifetimeScope();

            // The calculator and provider passed here resolve to the OnePerReelCalculator and
            // AnticipationProvider registered just above.
            builder.Register(c => new AnticipationController(
                c.Resolve<Slot369AnticipationConfig>().AnticipationIcons,
                c.Resolve<IAnticipatorCalculator>(), 
                c.Resolve<IAnticipationProvider>()))
                .As<IAnticipationController>().InstancePerLifetimeScope();

            // IReelEngine, ISlotSceneProvider and IAnticipationConfig must be registered elsewhere
            // in the container, or resolving the factory fails.
            builder.Register(c => new Slot369AnticipatorFactory(
                c.Resolve<IReelEngine>(), 
                c.Resolve<ISlotSceneProvider>(),
                c.Resolve<IAnticipationConfig>(), 
                c.Resolve<Slot369AnticipationConfig>().AnticipationIcons))
              .As<IReelAnticipatorFactory>().InstancePerLifetimeScope();
        }
    }
}
