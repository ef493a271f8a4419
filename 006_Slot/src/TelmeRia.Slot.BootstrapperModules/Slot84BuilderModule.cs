/*
 * Sets up Slot84 as a free-fall game on the common game-state-machine base. It loads
 * Slot57ExplodeModule, then registers FreeFall implementations for the footer, icon model, game
 * logic, condition registrar, state-machine behavior, auto-spin listener, action-plan builder and
 * event senders. The reel engine is the generic ReelEngineComponent closed over
 * Slot84FreeFallReelsEngine. Each registration is per lifetime scope, and because Autofac defaults
 * to the last registration of a service, these override any earlier ones for the same services.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.Slot57;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.Slot57.StateMachine;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot57;
using TelmeRia.Slot.Slot.Slot84;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Slot84 dependency injection module.
    /// </summary>
    public class Slot84BuilderModule : CommonGameStateMachineBuilderModule
    {
        /// <inheritdoc/>
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            // Loaded before the FreeFall registrations, so any line below that targets the same
            // service replaces what this module registered.
            builder.RegisterModule<Slot57ExplodeModule>();

            builder.RegisterType<FreeFallFooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            // Plain default params with no initializer, so the constructor's values stand as they
            // are.
            builder.Register(c => new DefaultGraphicsSlotParams()).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.RegisterType<FreeFallIconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FreeFallGameStateMachineComponent>().As<BaseGameLogicComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FreeFallConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            // Closed over SpinResponse, the same response type the Slot83 module uses for its
            // behavior registration.
            builder.RegisterType<FreeFallStateMachineBehaviour<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<FreeFallAutoSpinGameLogicComponentListener>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();
            builder.RegisterType<ReelEngineComponent<Slot84FreeFallReelsEngine>>().As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            builder.RegisterType<Slot84FreeFallActionPlanBuilderComponent>().As<BaseActionPlanBuilderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FreeFallFooterEventSender>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FreeFallPopupEventSenderComponent>().As<PopupEventSenderComponent>().InstancePerLifetimeScope();
            // These four are registered only under their concrete types, so they resolve only when
            // requested by those types.
            builder.RegisterType<SimpleMultiplierComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RespinRecoveryPopupComponent>().InstancePerLifetimeScope();
            builder.RegisterType<StartGameRequestorComponent>().InstancePerLifetimeScope();
            // Takes the same constructor shape as in the Slot82 module, but passes
            // default(Vector2D) for the first vector and a uniform 1.08 for both parts of the
            // second.
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), default(Vector2D), new Vector2D(1.08f, 1.08f))).InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            // One scoped instance answers both StaticLinesBetManager and GameFeatureManager
            // requests.
            builder.RegisterType<StaticLinesBetManager>().AsSelf().As<GameFeatureManager>().InstancePerLifetimeScope();
        }
    }
}
