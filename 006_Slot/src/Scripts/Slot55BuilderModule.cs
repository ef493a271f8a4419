/*
 * Sets up a slot game on the dynamic state machine base, centred on expandable wilds. It registers
 * the game's params, its expandable-wild operations, and random-wild, substitute-wild, shake and
 * mammoth components. It also replaces all four line animation components with expandable
 * variants. The random-wild component depends on the mammoth provider, which is registered further
 * down in the same method. All registrations are per lifetime scope.
 */
using Autofac;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot14;
using TelmeRia.Slot.Slot.Slot55;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot55BuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            builder.RegisterType<BetManager>().AsSelf().As<GameFeatureManager>().InstancePerLifetimeScope();
            // Two fixed vectors are passed along with the resolved DeviceScreen. The same pair
            // appears in the Slot59 and Slot66 modules.
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(),
                new Monosyne.Vector2D(-30, 20), new Monosyne.Vector2D(1f, 1.12f))).InstancePerLifetimeScope();
            builder.RegisterType<Slot55SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.RegisterType<Slot55ExpandableWildOperations>().As<Actions.ExpandableWilds.IExpandableWildOperations>().InstancePerLifetimeScope();
            // This is built by hand because its constructor also takes plain values that the
            // container cannot supply: a leading 19 and a trailing one-element array. The other
            // five arguments come from the scope, including the mammoth provider registered below.
            // That order works because the lambda runs only at resolution time, after all
            // registrations are complete.
            builder.Register(c => new Slot55RandomWildComponent(19,
                        c.Resolve<Footer.ISpinStopFooter>(),
                        c.Resolve<TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<Core.ReelNetAPI.SpinResponse>>(),
                        c.Resolve<Core.ReelNetAPI.IResponseProvider<Core.ReelNetAPI.SpinResponse>>(),
                        c.Resolve<Core.IReelEngine>(),
                        c.Resolve<Slot55MammothActionProviderComponent>(),
                        new[] {2}))
                .InstancePerLifetimeScope();
            builder.RegisterType<AnticipatorsActivatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot55SubstituteWildComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot55ShakeSlotComponent>().InstancePerLifetimeScope();
            // TypedParameter fills the constructor's string parameter with this resource path. All
            // remaining parameters are resolved from the container as usual.
            builder.RegisterType<Slot55MammothActionProviderComponent>().WithParameter(TypedParameter.From("slot/mammoth.object")).InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            // These four lines map each line animation base type to its expandable variant, so the
            // animations stay consistent with the expandable wilds above.
            builder.RegisterType<ExpandableRegularSpinAnimationComponent>().As<Actions.Lines.Animations.RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ExpandableScatterAnimationComponent>().As<Actions.Lines.Animations.ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ExpandableFreeSpinAnimationComponent>().As<Actions.Lines.Animations.FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ExpandableBonusAnimationComponent>().As<Actions.Lines.Animations.BonusAnimationComponent>().InstancePerLifetimeScope();
        }
    }
}
