/*
 * Configures the Autofac container for slot 348 on top of the multi-engine base module. It
 * registers shared feature modules, config sections taken from one loaded Slot348Config, a layered
 * spin-request pipeline and the mode switcher. Load runs the base registrations first and then the
 * helper methods, so later registrations for the same service take precedence under Autofac's
 * default that the last registration wins. Most registrations are InstancePerLifetimeScope, so
 * within one scope every consumer shares the same config, requestor and switcher objects.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.Slot.Slot348.CashIcons;
using TelmeRia.Slot.Slot.Slot348.Config;
using TelmeRia.Slot.Slot.Slot348.ResponseModifier;
using TelmeRia.Slot.Slot.Slot348.Switcher;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using TelmeRia.Shared.Slot.ReelNetAPI.Module;
using TelmeRia.Shared.Slot.ReelNetAPI.Providers;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Slot.Slot.Slot348.Modules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Slot.Slot278;
using TelmeRia.Slot.Slot.Slot348;
using TelmeRia.Slot.Slot.Slot348.Anticipation;
using TelmeRia.Slot.Slot.Slot348.Jackpots.Config;

using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot348BuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Base registrations go first so that the slot-specific ones below come later and win
            // wherever they target the same service.
            base.Load(builder);
            RegisterBaseModules(builder);
            RegisterConfiguration(builder);
            RegisterSpinRequestor(builder);
            RegisterSwitcher(builder);

            builder.RegisterType<Slot278StartSlotPopupValidator>().As<IStartSlotPopupValidator>().InstancePerLifetimeScope();
            // The TypedParameter supplies 0 to any int constructor parameter of the reel engine
            // component, since a plain int cannot be resolved from the container.
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().WithParameter(new TypedParameter(typeof(int), 0)).InstancePerLifetimeScope();
            // Exposed only as DefaultIconModelComponent, so consumers asking for that base type
            // receive this subclass instead.
            builder.RegisterType<MultiEngineSymbolIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
        }

        private void RegisterSwitcher(ContainerBuilder builder)
        {
            // One registration serves both the base class and the interface, so both resolve to
            // the same instance within a scope; its IReelSoundModel constructor argument comes
            // from the registration named FreeSpinsSounds rather than the default one.
            builder.RegisterType<DefaultMultiModeSlotSwitcher>()
                .As<MultiModeSlotSwitcherBase>()
                .As<IMultiModeSlotSwitcher>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();
            builder.RegisterType<MultiModeSwitcherInitComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot348SwitcherController>().As<ISlotSwitcherController>().InstancePerLifetimeScope();
        }


        private void RegisterSpinRequestor(ContainerBuilder builder)
        {
            builder.RegisterType<NullMultiplierDataProvider>().As<IMultiplierDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot348NetAPIFactory>().As<IProviderFactory>().InstancePerLifetimeScope();
            builder.RegisterType<ResponseConverter>().InstancePerLifetimeScope();
            builder.RegisterType<ModifiableStartGameResponseProvider>().As<StartGameResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot348StartGameResponseModifier>().As<IStartGameResponseModifier>().InstancePerLifetimeScope();
            // This modifier is itself wrapped: the decorator registered on the next line receives
            // it as its inner IResponseModifier.
            builder.RegisterType<ReverseDynamicIconModifier<SpinResponse>>().As<IResponseModifier<SpinResponse>>().InstancePerLifetimeScope();
            builder.RegisterDecorator<Slot348ReverseDynamicIconModifierDecorator<SpinResponse>, IResponseModifier<SpinResponse>>();
            // Autofac applies decorators in registration order, so resolving ISpinRequestor yields
            // MultiEngineDecoratorSpinRequestor wrapping ModifiableDecoratorSpinRequestor wrapping
            // this SpinRequestor; swapping the two RegisterDecorator lines reverses the nesting.
            builder.RegisterType<SpinRequestor>().As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();
            builder.RegisterDecorator<ModifiableDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
            builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
        }

        private void RegisterConfiguration(ContainerBuilder builder)
        {
            // The whole Slot348Config is loaded once per lifetime scope, for the slot id that
            // ICurrentSlotIdStorage holds at the first resolve, and that id decides which config
            // every section below comes from.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot348Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .AsSelf()
                .InstancePerLifetimeScope();
            // Each section is pulled from that single scoped config object, so consumers can
            // depend on just the section they need.
            builder.Register(c => c.Resolve<Slot348Config>().Common)
                .AsSelf()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot348Config>().Anticipation)
                .As<IAnticipationConfig>()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot348Config>().Anticipation.AnticipationCalculatorConfig)
                .As<AnticipationCalculatorConfig>()
                .InstancePerLifetimeScope();
            // Icons and Switcher are exposed both as their concrete type and as an interface, and
            // both resolve to the same section object.
            builder.Register(c => c.Resolve<Slot348Config>().Icons)
                .AsSelf()
                .As<ISlot348IconsConfig>()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot348Config>().Switcher)
                .AsSelf()
                .As<IDefaultSwitcherConfig>()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot348Config>().JackpotConfig)
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot348ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            
            // OnActivated calls PostConstruction right after Autofac constructs the instance.
            builder.RegisterType<Slot348SlotParams>().InstancePerLifetimeScope().OnActivated(h => h.Instance.PostConstruction());
            // IGraphicsSlotParams is forwarded through a lambda to the Slot348SlotParams
            // registration, so both services share one scoped instance and PostConstruction runs
            // on that instance rather than on a second copy.
            builder.Register(c => c.Resolve<Slot348SlotParams>()).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.RegisterType<TelmeRia.Shared.Slot.SlotCommon.SlotParams.SlotParamsFacade>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Each module's own Load adds its registrations to the same builder, covering popups,
        /// providers, common slot services, paytable, state machine, progress, free spins, re-spins
        /// and jackpots.
        /// </summary>
        private void RegisterBaseModules(ContainerBuilder builder)
        {
            builder.RegisterModule<StartSlotPopupModule>();
            builder.RegisterModule<ModifiableProvidersRegistrarModule>();
            builder.RegisterModule<TelmeRia.Shared.Maas.Modules.MaasCommonSlotBuilderModule>();
            builder.RegisterModule<Slot348CommonModule>();
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<Slot348StateMachineModule>();
            builder.RegisterModule<Slot348ProgressModule>();
            builder.RegisterModule<Slot348FreeSpinsModule>();
            builder.RegisterModule<Slot348ReSpinsModule>();
            builder.RegisterModule<Slot348JackpotModule>();
        }
    }
}
