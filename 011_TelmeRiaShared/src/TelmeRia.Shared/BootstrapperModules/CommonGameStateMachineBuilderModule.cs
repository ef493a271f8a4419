using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Shared.BootstrapperModules
{
    /// <summary>
    /// The slot's own scope (SlotBootstrapper.RegisterComponentsModule): the default of every component that
    /// CommonGameStateMachineBuilderNew adds, the game state machine put together from its behaviors, and the slot's
    /// params. A slot's module calls base.Load first and then registers its own classes, which replace these defaults.
    /// </summary>
    public class CommonGameStateMachineBuilderModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            RegisterStateMachine(builder);
            RegisterComponents(builder);

            builder.RegisterType<DefaultGraphicsSlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.RegisterType<ProviderFactory>().As<IProviderFactory>().InstancePerLifetimeScope();
            builder.RegisterType<NullMaasRequestDtoConfiguration>().As<IMaasRequestDtoConfiguration>().InstancePerLifetimeScope();
        }

        private static void RegisterStateMachine(ContainerBuilder builder)
        {
            builder.RegisterType<ResponseHolder<SpinResponse>>().InstancePerLifetimeScope();
            builder.RegisterType<BaseGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<GenericGameStateMachine<SpinResponse>>()
                .As<Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse>>()
                .As<Core.BaseGame.GenericStateMachine.IGameStateMachine>()
                .InstancePerLifetimeScope();
        }

        private static void RegisterComponents(ContainerBuilder builder)
        {
            builder.RegisterType<FooterSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<IconRenderObjectComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnimRenderObjectComponent>().InstancePerLifetimeScope();
            builder.RegisterType<BaseGameLogicComponent>().InstancePerLifetimeScope();
            builder.RegisterType<IconEnumeratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ReelEngineComponent>().As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<StateMachineFreeDoubleXpComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<PopupEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SpinAvailableEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotStateListenerComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ControllerBaseLauncherComponent>().InstancePerLifetimeScope();
        }
    }
}
