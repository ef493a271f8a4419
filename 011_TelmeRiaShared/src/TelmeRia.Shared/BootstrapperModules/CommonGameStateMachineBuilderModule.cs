/*
 * Registers the defaults of the slot scope in two groups, followed by three single services. Every
 * registration is InstancePerLifetimeScope, so each slot scope makes one instance of each service
 * and shares it with everything that resolves it there. Where several types share one service
 * (IStateMachineBehavior, IConditionRegistrar), Autofac gives a single dependency the last
 * registration and an IEnumerable dependency all of them in registration order. A derived module's
 * later registration replaces a default the same way.
 */
using Autofac;
using Monosyne;
using Slots.Common.Utils;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Maas.Request;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Slot.SoundsComponents;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.CheatArea.Factory;
using TelmeRia.Shared.Slot.CheatArea.Template;
using TelmeRia.Shared.Slot.DynamicAssets;
using TelmeRia.Shared.Slot.Experience;
using TelmeRia.Shared.Slot.Footer.Sounds;

namespace TelmeRia.Shared.BootstrapperModules
{
    /// <summary>
    /// The slot's own scope (SlotBootstrapper.RegisterComponentsModule): the default of every component that
    /// CommonGameStateMachineBuilderNew adds, the game state machine put together from its behaviors (the base and the extra win) (with its adapter to the older
    /// slots' IGameStateMachine, which NewGameStateMachineComponent makes the machine environment's), and the slot's
    /// params. The provider factory is the game's (SlotServicesModule), the one the slot game registers the slot's
    /// providers in, so that the slot's Maas requests convert their answers with them; a slot may register its own. A slot's module calls base.Load first and then registers its own classes, which replace these defaults.
    /// </summary>
    public class CommonGameStateMachineBuilderModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Running this group first puts ExtraWinConditionRegistrar ahead of the experience and
            // dynamic-assets registrars among the IConditionRegistrar registrations. A single
            // IConditionRegistrar therefore resolves to SlotDynamicAssetsConditionRegistrar.
            RegisterStateMachine(builder);
            RegisterComponents(builder);

            // A slot module that registers its own IGraphicsSlotParams, IProviderRegistrar or
            // IMaasRequestDtoConfiguration after base.Load replaces these, because the last
            // registration wins for a single dependency.
            builder.RegisterType<DefaultGraphicsSlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.RegisterType<CommonProviderRegistrar>().As<IProviderRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<NullMaasRequestDtoConfiguration>().As<IMaasRequestDtoConfiguration>().InstancePerLifetimeScope();
        }

        private static void RegisterStateMachine(ContainerBuilder builder)
        {
            // Registered only as its concrete type, so consumers ask for
            // ResponseHolder<SpinResponse> itself. Having one instance per scope means they all
            // share the same held response.
            builder.RegisterType<ResponseHolder<SpinResponse>>().InstancePerLifetimeScope();
            builder.RegisterType<RequestGuidManager>().As<IRequestGuidManager>().InstancePerLifetimeScope();
            builder.RegisterType<SpinRequestor>().As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();
            // The two behaviors share IStateMachineBehavior, the base one first and the extra-win
            // one second, so a consumer of all behaviors receives them in that order.
            builder.RegisterType<BaseGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<Popups.ExtraWin.ExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<Popups.ExtraWin.DataProviders.ExtraWinDataProvider>().As<Popups.ExtraWin.DataProviders.IExtraWinDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Popups.ExtraWin.Conditions.ExtraWinConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            // One registration exposes the generic machine under both the generic and the
            // non-generic interface, so both resolve to the same instance within a scope.
            builder.RegisterType<GenericGameStateMachine<SpinResponse>>()
                .As<Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse>>()
                .As<Core.BaseGame.GenericStateMachine.IGameStateMachine>()
                .InstancePerLifetimeScope();
            // Exposes the machine under the IGameStateMachine<SpinResponse> of the
            // GameStateMachine namespace. It has the same name as the GenericStateMachine
            // interface registered above but is a different type, so the two registrations do not
            // replace each other.
            builder.RegisterType<GenericGameStateMachineAdapter<SpinResponse>>()
                .As<Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>()
                .InstancePerLifetimeScope();
        }

        private static void RegisterComponents(ContainerBuilder builder)
        {
            builder.RegisterType<FooterSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FooterSoundModelFactory>().As<IFooterSoundModelFactory>().InstancePerLifetimeScope();
            builder.RegisterType<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ConditionProvider>().As<IConditionProvider>().InstancePerLifetimeScope();
            builder.RegisterType<ExperienceConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<SlotDynamicAssetsConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<SlotDynamicAssetsContext>().As<ISlotDynamicAssetsContext>().InstancePerLifetimeScope();
            builder.RegisterType<TouchAreaPlaceholderTemplateProvider>().As<ITouchAreaPlaceholderTemplateProvider>().InstancePerLifetimeScope();
            builder.RegisterType<TouchAreaFactory>().As<ITouchAreaFactory>().InstancePerLifetimeScope();
            // AsSelf plus As on one registration makes TouchAreaHolder and ITouchAreaProvider
            // resolve to the same instance within a scope.
            builder.RegisterType<TouchAreaHolder>().AsSelf().As<ITouchAreaProvider>().InstancePerLifetimeScope();
            builder.RegisterType<BetManagerComponent>().InstancePerLifetimeScope();
            builder.RegisterType<LineRendererComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SpinSoundModelsComponent>().InstancePerLifetimeScope();
            // DynamicGameStateMachineBuilderModule registers AutoSpinAnimationComponent under
            // SpinGameLogicComponentListener after base.Load, which replaces this default in that
            // scope.
            builder.RegisterType<TelmeRia.Shared.Slot.AutoSpinGameLogicComponentListener>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();
            builder.RegisterType<TelmeRia.Shared.OutOfcoins.OutOfCoinsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<StateMachineRateUsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<LevelExperienceComponent>().InstancePerLifetimeScope();
            builder.RegisterType<StartBonusComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ReelsTouchAreaComponent>().InstancePerLifetimeScope();
            builder.RegisterType<IconRenderObjectComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnimRenderObjectComponent>().InstancePerLifetimeScope();
            // Registered only as BaseGameLogicComponent, so it cannot be resolved by its own type.
            // MultiEngineComponentsBuilderModule puts MultiEngineGameStateMachineComponent in its
            // place.
            builder.RegisterType<TelmeRia.Slot.SlotCommon.GameStateMachine.NewGameStateMachineComponent>().As<BaseGameLogicComponent>().InstancePerLifetimeScope();
            builder.RegisterType<IconEnumeratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<DefaultIconModelComponent>().InstancePerLifetimeScope();
            // Resolved through ReelEngineComponentBase; the multi-engine module later registers
            // MultiEngineReelEngineComponent under that same base, which takes its place.
            builder.RegisterType<ReelEngineComponent>().As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TelmeRia.Slot.SlotCommon.AnticipatorsActivatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TelmeRia.Slot.EnvironmentComponents.CommonWildActivatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<BaseActionPlanBuilderComponent>().InstancePerLifetimeScope();
            // One registration exposes BetManager both as itself and as GameFeatureManager, so
            // both resolve to one shared instance per scope.
            builder.RegisterType<TelmeRia.Shared.Managers.BetManager>().AsSelf().As<TelmeRia.Shared.Managers.GameFeatureManager>().InstancePerLifetimeScope();
            builder.RegisterType<TelmeRia.Slot.SlotCommon.WelcomeSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TelmeRia.Slot.SlotCommon.AlternativeFreeSpinsBgSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TelmeRia.Slot.Components.UpdateIconSystemComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TelmeRia.Slot.Components.StartSlot.StartSlotAnimationV3Component>().InstancePerLifetimeScope();
            builder.RegisterType<StateMachineFreeDoubleXpComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<PopupEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SpinAvailableEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotStateListenerComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ControllerBaseLauncherComponent>().InstancePerLifetimeScope();
            // A lambda is used because ScaleComponent takes two vector arguments that the
            // container cannot supply: default(Vector2D) and Vector2D.One. Only the DeviceScreen
            // is resolved from the scope.
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), default(Vector2D), Vector2D.One)).InstancePerLifetimeScope();
            builder.RegisterType<TransitionComponent>().InstancePerLifetimeScope();
            builder.RegisterType<StateMachineStateComponent>().InstancePerLifetimeScope();
            // the win line action factory over the machine's win line action providers, which the machines' workers take
            builder.RegisterType<TelmeRia.Slot.Actions.Lines.WinLineActionFactory>().InstancePerLifetimeScope();
            // the special icons of the machine's slot params, which the machines' win line action providers and workers take
            builder.RegisterType<TelmeRia.Shared.Slot.SlotCommon.SlotParams.SlotParamsFacade>().InstancePerLifetimeScope();
        }
    }
}
