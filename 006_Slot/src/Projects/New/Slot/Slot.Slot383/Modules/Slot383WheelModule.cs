/*
 * Registers the wheel transition controller with one instance per lifetime scope. It passes
 * "bg_to_wheel_intro" as the controller's string constructor argument, which TypedParameter
 * matches by type.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot383.Wheel.Ui;

namespace TelmeRia.Slot.Slot.Slot383.Module
{
    public class Slot383WheelModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Slot383WheelTransitionController>()
                .WithParameter(new TypedParameter(typeof(string), "bg_to_wheel_intro"))
                .InstancePerLifetimeScope();
        }
    }
}
