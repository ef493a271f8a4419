/*
 * Wires the slot 311 big-icon feature into Autofac. It pulls in the shared big-icon module and
 * builds a super-stack detector from the stacked-icons config. It then layers slot-specific
 * decorators over the super-stack provider and the big-icon calculator. Every service here is one
 * instance per lifetime scope, so consumers in a scope share the same detector, holder, factory
 * and controller.
 */
using Autofac;
using TelmeRia.Slot.Components.BigIcon.Module;
using TelmeRia.Shared.Slot.SlotCommon.Slot282.Regular;
using TelmeRia.Slot.Common.SuperStack;
using TelmeRia.Slot.Components.BigIcon;
using TelmeRia.Slot.Slot.Slot282.StackedIcons;
using TelmeRia.Slot.Components.BigIcon.Calculator;
using TelmeRia.Slot.Components.BigIcon.Factory;
using TelmeRia.Slot.Components.BigIcon.Controller;
using TelmeRia.Slot.Slot.Slot311.BigIcon;
using TelmeRia.Slot.Slot.Slot311.StakedIcons;

namespace TelmeRia.Slot.Slot.Slot311.Modules
{
    public class Slot311BigIconsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<BigIconModule>();
            
            // The config is resolved three times, but it is registered per lifetime scope, so all
            // three reads return the same object. Both sizes pass through ToMonosyneSize before
            // they reach the detector.
            builder.Register(c =>
                    new ViewReelsSuperStackDetector(
                        c.Resolve<ISlot282StackedIconsConfig>()
                            .MinimumStackSize
                            .ToMonosyneSize(),
                        c.Resolve<ISlot282StackedIconsConfig>()
                            .SlotSize
                            .ToMonosyneSize(),
                        c.Resolve<ISlot282StackedIconsConfig>().WildIcons))
                .As<ISuperStackProvider>()
                .InstancePerLifetimeScope();

            // The TypedParameter fills the holder's string constructor parameter with
            // "stack_anim_pos".
            builder.RegisterType<BigIconHolder>()
                .WithParameter(new TypedParameter(typeof(string), "stack_anim_pos"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot282StackedIconFactory>()
                .As<IBigIconControlFactory>()
                .InstancePerLifetimeScope();
                
            builder.RegisterType<Slot311StickyIconsAnimationController>()
                .As<IBigIconController>()
                .InstancePerLifetimeScope();
                
            // Decorator registrations
            builder.RegisterDecorator<Slot311ConditionalSuperStackProvider, ISuperStackProvider>();
            // Autofac applies decorators in registration order, so the wilds decorator wraps the
            // big-icon decorator, which in turn wraps the base calculator; swapping these two
            // lines swaps the nesting.
            builder.RegisterDecorator<Slot311StickyIconBigIconCalculatorDecorator, IBigIconCalculator>();
            builder.RegisterDecorator<Slot311StickyIconWildsCalculatorDecorator, IBigIconCalculator>();
        }
    }
}
