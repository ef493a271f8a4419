/*
 * Wires Slot409's reel anticipation into Autofac: it pulls in the shared anticipation module,
 * registers one Slot409AnticipatorConfig per lifetime scope and exposes two of its parts as their
 * own services. ManualReelCalculator is bound as the anticipation calculator, and the controller
 * and reel anticipator factory take their IList<int> constructor argument from the PosY1 landing
 * icon list.
 */
namespace TelmeRia.Slot.Slot.Slot409.Module
{
    using Autofac;
    using TelmeRia.Shared.BootstrapperModules;
    using TelmeRia.Shared.Slot.Anticipation;
    using TelmeRia.Shared.Slot.Anticipation.Calculator;
    using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
    using TelmeRia.Slot.Slot.Slot409.Configs;
    using TelmeRia.Slot.Slot.Slot409.Features.Anticipation;

    public class Slot409AnticipationModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Registered first, so for single resolution Autofac's last-registration-wins rule
            // lets the registrations below override any the shared module makes for the same
            // services.
            builder.RegisterModule<AnticipationModule>();

            builder.RegisterType<Slot409AnticipatorConfig>().InstancePerLifetimeScope();
            // Each part is read from the scope's single Slot409AnticipatorConfig, so both
            // calculator configs in a scope come from the same instance.
            builder
                .Register<AnticipationCalculatorConfig>(c => c.Resolve<Slot409AnticipatorConfig>().CalculatorConfig)
                .As<AnticipationCalculatorConfig>()
                .InstancePerLifetimeScope();
            builder
                .Register<ManualReelCalculatorConfig>(c => c.Resolve<Slot409AnticipatorConfig>().ManualReelCalculatorConfig)
                .As<ManualReelCalculatorConfig>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<ManualReelCalculator>()
                .As<IAnticipatorCalculator>()
                .InstancePerLifetimeScope();

            // Any constructor parameter of type IList<int> is filled with the PosY1 landing icon
            // list, which is resolved when the controller is built.
            builder
                .RegisterType<AnticipationController>()
                .WithParameter((p, c) => p.ParameterType == typeof(System.Collections.Generic.IList<int>), (p, c) => c.Resolve<TelmeRia.Slot.Components.LandingAnimator.ILandingIconsConfig>().LandingIcons[TelmeRia.Slot.Components.LandingAnimator.LandingIconType.PosY1])
                .As<IAnticipationController>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot409AnticipatorFactory>()
                .WithParameter((p, c) => p.ParameterType == typeof(System.Collections.Generic.IList<int>), (p, c) => c.Resolve<TelmeRia.Slot.Components.LandingAnimator.ILandingIconsConfig>().LandingIcons[TelmeRia.Slot.Components.LandingAnimator.LandingIconType.PosY1])
                .As<IReelAnticipatorFactory>()
                .InstancePerLifetimeScope();
        }
    }
}
