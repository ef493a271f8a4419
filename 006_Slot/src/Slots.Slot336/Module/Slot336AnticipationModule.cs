/*
 * Adds this slot's anticipation wiring on top of the shared AnticipationModule, with every
 * registration scoped per lifetime scope. The calculator configs are taken from the single scoped
 * Slot336AnticipatorConfig rather than built separately. The anticipation controller and the reel
 * anticipator factory both get the scatter landing icon list for any constructor parameter of type
 * IList<int>.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot336.Features.Anticipation;

namespace TelmeRia.Slot.Slot.Slot336.Module
{
    public class Slot336AnticipationModule : global::Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Registered before the slot-specific types, so by Autofac's default the later
            // registrations below take precedence for any service the shared module also
            // registers.
            builder.RegisterModule<AnticipationModule>();
            
            builder.RegisterType<Slot336AnticipatorConfig>().InstancePerLifetimeScope();
            // Both config lambdas resolve the same scoped Slot336AnticipatorConfig, so the
            // calculator sees the exact sub-config objects that instance holds.
            builder.Register(c => c.Resolve<Slot336AnticipatorConfig>().CalculatorConfig).As<AnticipationCalculatorConfig>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot336AnticipatorConfig>().ManualReelCalculatorConfig).As<ManualReelCalculatorConfig>().InstancePerLifetimeScope();

            builder.RegisterType<ManualReelCalculator>().As<IAnticipatorCalculator>().InstancePerLifetimeScope();
            // The predicate matches on the parameter type alone, so every IList<int> parameter of
            // the constructor receives the scatter entry of LandingIcons.
            builder.RegisterType<AnticipationController>().WithParameter(
                (p, c) => p.ParameterType == typeof(IList<int>),
                (p, c) => c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Scatter]
            ).As<IAnticipationController>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot336AnticipatorFactory>().WithParameter(
                (p, c) => p.ParameterType == typeof(IList<int>),
                (p, c) => c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Scatter]
            ).As<IReelAnticipatorFactory>().InstancePerLifetimeScope();
        }
    }
}
