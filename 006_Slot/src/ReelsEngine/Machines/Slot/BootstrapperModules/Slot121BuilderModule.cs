/*
 * Configures Autofac for the Slot121 machine on top of the dynamic state-machine base module. It
 * pulls in the big-icon module and wraps the big-icon calculator in a Slot121 limitation
 * decorator. The remaining entries set the screen scale and layout, the footer, the draw order,
 * the sound and the bet manager, each as one instance per lifetime scope.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Slot.Components.BigIcon.Module;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.BigIcon;
using TelmeRia.Slot.Components.BigIcon.Calculator;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot121;
using TelmeRia.Slot.Slot.Slot121.BigIcon;
using TelmeRia.Slot.Slot.Slot121.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Managers;
using Monosyne;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot121BuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterModule<BigIconModule>();
            // The string argument is matched by type to the holder's string constructor parameter,
            // and the other dependencies are resolved from the container.
            builder.RegisterType<BigIconHolder>().WithParameter(TypedParameter.From("stack_anim_pos")).InstancePerLifetimeScope();
            builder.RegisterType<Slot121BigIconIdProvider>().As<ISlot121BigIconIdProvider>().InstancePerLifetimeScope();
            // Every IBigIconCalculator the container hands out is wrapped in the Slot121
            // decorator, so consumers receive the decorator and never the inner calculator
            // directly.
            builder.RegisterDecorator<Slot121LimitationBigIconCalculatorDecorator, IBigIconCalculator>();

            // The scale component gets the device screen from the container plus a fixed offset of
            // (-61, -20) and a uniform scale of 1.155 on both axes.
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-61, -20), new Vector2D(1.155f, 1.155f))).InstancePerLifetimeScope();

            //Graphics slot params, slot footer & sound
            builder.RegisterType<Slot121SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.RegisterType<Slot121FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            //Slot components
            builder.Register(c => new DefaultIconsDrawOrderComponent(new List<int>() { 0 }, new List<int>() { 0 })).InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnticipatorsActivatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AlternativeFreeSpinsBgSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<GameConfigIconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            // Registering with AsSelf and As<GameFeatureManager> makes both requests return the
            // same bet manager instance within a scope.
            builder.RegisterType<StaticLinesBetManager>().AsSelf().As<GameFeatureManager>().InstancePerLifetimeScope();
        }
    }
}
