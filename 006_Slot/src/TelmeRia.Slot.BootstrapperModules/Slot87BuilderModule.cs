/*
 * Adds Slot87 big-icon handling to the dynamic game-state-machine base. BigIconModule is loaded
 * first. A parallel processor then pairs the container's IBigIconCalculator with two controllers,
 * and that calculator is wrapped by a Slot87 decorator. A super-stack detector is built from the
 * slot params' grid size and wild icon indices. Lambda registrations run only at resolve time, so
 * they see the Slot87SlotParams registered further down.
 */
using Autofac;
using TelmeRia.Slot.Components.BigIcon.Module;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Common.SuperStack;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.BigIcon.Calculator;
using TelmeRia.Slot.Components.BigIcon.Controller;
using TelmeRia.Slot.Components.BigIcon.Processor;
using TelmeRia.Slot.Components.StartSlot;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot87;
using TelmeRia.Slot.Slot.Slot87.BigIcon;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using System.Linq;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Slot87 dependency injection module.
    /// </summary>
    public class Slot87BuilderModule : DynamicGameStateMachineBuilderModule
    {
        /// <inheritdoc />
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            builder.RegisterModule<BigIconModule>();

            builder.RegisterType<Slot87BigIconController>().InstancePerLifetimeScope();
            builder.RegisterType<AdditionalBigIconController>().InstancePerLifetimeScope();

            // The controller order is fixed here, with Slot87BigIconController first and
            // AdditionalBigIconController second. Both are the same scoped instances resolved
            // elsewhere in this scope.
            builder.Register(c => new BigIconParallelProcessor(
                c.Resolve<IBigIconCalculator>(),
                new IBigIconController[]
                {
                    c.Resolve<Slot87BigIconController>(),
                    c.Resolve<AdditionalBigIconController>()
                }))
                .As<IBigIconProcessor>()
                .InstancePerLifetimeScope();

            // Every resolve of IBigIconCalculator, including the one made for the processor above,
            // returns the registered calculator wrapped in Slot87BigIconCalculatorDecorator.
            builder.RegisterDecorator<Slot87BigIconCalculatorDecorator, IBigIconCalculator>();
            // All three IGraphicsSlotParams resolves return one scoped instance. ReelCount and
            // LineCount form the Size, and each wild's IconIndex fills the list; for example,
            // wilds with indices 2 and 14 give [2, 14].
            builder.Register(c => new ResponseSuperStackDetector(
                    new Size(c.Resolve<IGraphicsSlotParams>().ReelCount, c.Resolve<IGraphicsSlotParams>().LineCount),
                    c.Resolve<IGraphicsSlotParams>().WildIcons.Select(i => i.IconIndex).ToList()))
                .As<ISuperStackProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot87SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.RegisterType<Slot87IconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnticipatorsActivatorComponent>().InstancePerLifetimeScope();

            // TypedParameter supplies the string constructor argument, and the remaining
            // constructor parameters are resolved from the container.
            builder.RegisterType<StartSlotAnimationV3Component>().WithParameter(TypedParameter.From("sound"))
                .InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();

            builder.RegisterType<BetManager>().AsSelf().As<GameFeatureManager>().InstancePerLifetimeScope();
        }
    }
}
