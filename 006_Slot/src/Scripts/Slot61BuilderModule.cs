/*
 * Sets up a slot game on the common state machine base using the same explode module and free-fall
 * set as the Slot57 module. This includes the footer, icon model, conditions, state machine
 * behaviour, game logic, auto-spin listener, reel engine and event senders. It differs by using a
 * MultiplierManager with a Slot61 multiplier data provider and passing true to the action plan
 * builder. It also adds a start slot popup and its own scale vectors. All registrations are per
 * lifetime scope.
 */
using Autofac;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.Slot57;
using TelmeRia.Shared.Slot.SlotCommon.Slot57.StateMachine;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot57;
using TelmeRia.Slot.Slot.Slot61;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot61BuilderModule : CommonGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            // The explode module is registered before the overrides below. Any service it shares
            // with this method resolves to the registration made here.
            builder.RegisterModule<Slot57ExplodeModule>();
            // Only FooterType is changed from the defaults, here to New.
            builder.Register(c => new DefaultGraphicsSlotParams() { FooterType = FooterType.New }).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.RegisterType<FreeFallFooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot57.FreeFallIconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FreeFallConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<FreeFallStateMachineBehaviour<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<FreeFallGameStateMachineComponent>().As<BaseGameLogicComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FreeFallAutoSpinGameLogicComponentListener>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();
            // Using AsSelf together with As lets one MultiplierManager per scope serve both direct
            // requests and GameFeatureManager requests. The data provider it can use is registered
            // at the end of this method.
            builder.RegisterType<MultiplierManager>().AsSelf().As<GameFeatureManager>().InstancePerLifetimeScope();
            builder.RegisterType<ReelEngineComponent<FreeFallReelsEngine>>().As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            // TypedParameter.From(true) supplies the builder's bool constructor parameter, while
            // the other parameters still come from the container. Without it, this registration
            // would match the Slot57 module's.
            builder.RegisterType<FreeFallActionPlanBuilderComponent>().WithParameter(TypedParameter.From(true)).As<BaseActionPlanBuilderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<StartSlotPopupComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FreeFallFooterEventSender>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FreeFallPopupEventSenderComponent>().As<PopupEventSenderComponent>().InstancePerLifetimeScope();
            // These vectors differ from the pairs used by the other modules here. Both components
            // of the second vector are 1.07.
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(),
               new Monosyne.Vector2D(-28, 12), new Monosyne.Vector2D(1.07f, 1.07f))).InstancePerLifetimeScope();
            builder.RegisterType<RespinRecoveryPopupComponent>().InstancePerLifetimeScope();
            builder.RegisterType<StartGameRequestorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot61MultiplierDataProvider>().As<IMultiplierDataProvider>().InstancePerLifetimeScope();
        }
    }
}
