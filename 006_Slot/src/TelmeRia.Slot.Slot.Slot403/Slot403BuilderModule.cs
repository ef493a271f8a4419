/*
 * Reuses the Slot371 builder module but overrides one registration, so
 * Slot403RegularSpinAnimationComponent serves as the RegularSpinAnimationComponent, with one
 * instance per lifetime scope.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot371.Animation;
using TelmeRia.Slot.Slot.Slot371.Modules;

namespace TelmeRia.Slot.Slot.Slot403
{
    public class Slot403BuilderModule : Slot371MaasBuilderModule
    {
        protected override void RegisterRegularSpinAnimationComponent(ContainerBuilder builder)
        {
            builder.RegisterType<Slot403RegularSpinAnimationComponent>().As<Actions.Lines.Animations.RegularSpinAnimationComponent>().InstancePerLifetimeScope();
        }
    }
}
