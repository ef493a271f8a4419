/*
 * Wires the game-type 136 machine into Autofac on top of the shared dynamic state-machine base
 * module. It pulls in the big-icon module and builds a parallel big-icon processor from that
 * module's calculator and two controllers registered here. It then registers separated-resource
 * slot params, background sound, icon-video cleanup, scaling, footer, icon model and enumerator,
 * and several sound and animation components, each per lifetime scope.
 */
using Autofac;
using TelmeRia.Slot.Components.BigIcon.Module;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.BigIcon.Calculator;
using TelmeRia.Slot.Components.BigIcon.Controller;
using TelmeRia.Slot.Components.BigIcon.Processor;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot87.BigIcon;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules {
    public class Slot136BuilderModule : DynamicGameStateMachineBuilderModule {
        protected override void Load(ContainerBuilder builder) {
            // Base registrations come first, so later registrations of the same service win single
            // resolution.
            base.Load(builder);
            // Nested module registration; BigIconModule's registrations are added to this builder,
            // and the IBigIconCalculator resolved below is not registered in this file itself.
            builder.RegisterModule<BigIconModule>();
            builder.RegisterType<Slot87BigIconController>().InstancePerLifetimeScope();
            builder.RegisterType<AdditionalBigIconController>().InstancePerLifetimeScope();
            // The controller array fixes the order as the Slot87 controller, then the additional
            // one; both are the per-scope instances registered just above.
            builder.Register(c => new BigIconParallelProcessor(c.Resolve<IBigIconCalculator>(),
                    new IBigIconController[] {c.Resolve<Slot87BigIconController>(), c.Resolve<AdditionalBigIconController>()}))
                .As<IBigIconProcessor>().InstancePerLifetimeScope();

            builder.RegisterType<SeparatedResourceSlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.Register(c => new AlternativeFreeSpinsBgSoundComponent(c.Resolve<SlotStateListenerComponent>(), new[] {"reels_spin_0"}))
                .InstancePerLifetimeScope();
            // Built by a lambda so the literal 12 can be passed to the constructor.
            builder.Register(c => new DeinitializeIconsVideoComponent(12))
                .InstancePerLifetimeScope();
            // Scale component gets the device screen, offset (-38, 0) and scale (1.1, 1.1).
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(),new Vector2D(-38,0), new Vector2D(1.1f,1.1f))).InstancePerLifetimeScope();
            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SymbolIconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<GameConfigIconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<WelcomeSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AdditionalFreeSpinsBgComponent>().InstancePerLifetimeScope();
        }
    }
}
