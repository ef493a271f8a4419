/*
 * Configures the dependency-injection container for the Slot99 machine as an Autofac module. Load
 * first runs the shared game-state-machine registrations, then adds the explode module, then maps
 * game-specific classes onto the base types and interfaces that other components resolve. Autofac
 * uses the last registration of a service as its default, so wherever the base module also
 * registers one of these services, the mapping made here is the one resolved. Every registration
 * made here gives one shared instance per lifetime scope.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot57;
using TelmeRia.Slot.Slot.Slot84;
using TelmeRia.Slot.Slot.Slot99;
using TelmeRia.Slot.Slot.Slot99.Response;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.ResponseProcessors;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.Slot57;
using TelmeRia.Shared.Slot.SlotCommon.Slot57.StateMachine;
using TelmeRia.Shared.Slot.SlotEventSenders;
using Monosyne;
using Slots.Common;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot99BuilderModule : CommonGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Must stay first, so that the registrations below come after the base ones and take
            // precedence over them.
            base.Load(builder);

            builder.RegisterModule<Slot57ExplodeModule>();

            // A lambda is used because the two vectors are fixed values that cannot be resolved
            // from the container; only the DeviceScreen is resolved.
            builder.Register(c =>
            {
                return new ScaleComponent(c.Resolve<DeviceScreen>(),
                    new Vector2D(-30, 20),
                    new Vector2D(1.0f, 1.12f));
            }).InstancePerLifetimeScope();

            // AsSelf lets consumers ask for either the interface or the concrete type and still
            // get the same per-scope instance.
            builder.RegisterType<Slot99SlotParams>().As<IGraphicsSlotParams>().AsSelf().InstancePerLifetimeScope();

            // The string and boolean arguments are passed literally, so a lambda is needed to
            // supply them alongside the three resolved services.
            builder.Register(c =>
            {
                return new StartSlotAnimationComponent(
                    c.Resolve<ITouchAreaProvider>(), c.Resolve<IEventAggregator>(), c.Resolve<IDispatcher>(),
                    "sound", false);
            }).InstancePerLifetimeScope();

            builder.RegisterType<FreeFallFooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            builder.RegisterType<FreeFallGameStateMachineComponent>().As<BaseGameLogicComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<FreeFallConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();

            // The behaviour is closed over this game's SpinResponse type.
            builder.RegisterType<FreeFallStateMachineBehaviour<SpinResponse>>().As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<FreeFallIconModelComponent>().As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot99ResponseProcessor>().As<IResponseProcessor>().AsSelf().InstancePerLifetimeScope();

            // The requestor's generic type must match the SpinResponse used by the state machine
            // behaviour, or the two will not share response handling.
            builder.RegisterType<ProcessableSpinRequestor>().As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();

            builder.RegisterType<FreeFallAutoSpinGameLogicComponentListener>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();

            builder.RegisterType<StaticLinesBetManager>().As<GameFeatureManager>().AsSelf().InstancePerLifetimeScope();

            builder.RegisterType<ReelEngineComponent<Slot84FreeFallReelsEngine>>().As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();

            // TypedParameter fills the constructor's int parameter by its type, with the value 7;
            // all other parameters are still resolved from the container.
            builder.RegisterType<Slot84FreeFallActionPlanBuilderComponent>().As<BaseActionPlanBuilderComponent>()
                .WithParameter(TypedParameter.From(7)).InstancePerLifetimeScope();

            // This and the other registrations without As are resolvable only by their own
            // concrete type.
            builder.RegisterType<RespinRecoveryPopupComponent>().InstancePerLifetimeScope();

            builder.RegisterType<StartGameRequestorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<FreeFallFooterEventSender>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot99GameConfigIconEnumeratorComponent>().As<IconEnumeratorComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();

            builder.RegisterType<AnticipatorsActivatorComponent>().InstancePerLifetimeScope();
        }
    }
}
