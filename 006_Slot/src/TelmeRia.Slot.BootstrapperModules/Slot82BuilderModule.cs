/*
 * Registers Slot82 components over the dynamic game-state-machine base: its own slot params, a
 * stacked-animation component, anticipators, a screen scale component, a start-slot animation and
 * a BetManager, each shared within one lifetime scope.
 */
using Autofac;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Slot.Components.StartSlot;
using TelmeRia.Slot.Slot.Slot82;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Slot82 dependency injection module.
    /// </summary>
    public class Slot82BuilderModule : DynamicGameStateMachineBuilderModule
    {
        /// <inheritdoc />
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Slot82Params>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.RegisterType<Slot82SingleStackedAnimComponent<Slot82StackedAnimationComponent>>().InstancePerLifetimeScope();
            builder.RegisterType<AnticipatorsActivatorComponent>().InstancePerLifetimeScope();

            // Built by hand because both Vector2D arguments are fixed literals here; only
            // DeviceScreen comes from the container.
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-30f, 20f), new Vector2D(1f, 1.12f))).InstancePerLifetimeScope();

            builder.Register(c =>
                new StartSlotAnimationV3Component(
                    c.Resolve<ITouchAreaProvider>(),
                    "sound"))
                .InstancePerLifetimeScope();

            // A single scoped instance answers both BetManager and GameFeatureManager requests.
            builder.RegisterType<BetManager>().AsSelf().As<GameFeatureManager>().InstancePerLifetimeScope();
        }
    }
}
