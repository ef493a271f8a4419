/*
 * Registers Slot101's services in Autofac on top of the dynamic state machine module. The base
 * registrations load first, then the popup, paytable and extra-win modules, then parameters, bet
 * manager, wilds, jackpot, sound, footer and layout components. Every registration except the
 * jackpot controller is InstancePerLifetimeScope, so each scope shares one instance. Autofac makes
 * the last registration of a service its default, so the As<...> mappings here override any the
 * base made for those types.
 */
using TelmeRia.Shared.BootstrapperModules;
namespace TelmeRia.Slot.BootstrapperModules
{
    using System.Collections.Generic;
    using System.Linq;
    using Autofac;
    using Shared.Popups.ExtraWin.Components;
    using Shared.Managers;
    using Shared.Popups.FreeSpins.Modules.Infra;
    using Shared.Popups.StartSlot;
    using Shared.Slot.Components.DrawOrder;
    using Shared.Slot.SlotCommon;
    using Shared.Slot.SlotEventSenders;
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Slot.EnvironmentComponents;
    using TelmeRia.Slot.Footer;
    using TelmeRia.Slot.SoundsComponents;
    using TelmeRia.Slot.Slot.Slot101;
    using TelmeRia.Slot.Slot.Slot101.Jackpot;
    using TelmeRia.Slot.Slot.Slot101.MysteryWilds;
    using TelmeRia.Slot.Slot.Slot101.Wilds;
    using TelmeRia.Slot.SlotCommon;
    using TelmeRia.Slot.Components;
    using TelmeRia.Shared.Slot.Components.Sounds;
    using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
    using TelmeRia.Shared.Popups.Paytable;

    public class Slot101BuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(Autofac.ContainerBuilder builder)
        {
            base.Load(builder);
            builder.RegisterModule<CustomExtraWinModule>();
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();
            builder.RegisterModule<FreeSpinPopupsCommonStatesSetupModule>();
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<StartSlotPopupModule>();

            // Two behaviours are registered under IStateMachineBehavior. Resolving an IEnumerable
            // of that service yields both, while a single resolve gets the later one.
            builder.RegisterType<ScatterResumeStateMachineBehavior>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            // global:: starts the name lookup at the root, so the name is not resolved relative to
            // the enclosing TelmeRia.Slot namespaces.
            builder.RegisterType<global::TelmeRia.Shared.OutOfcoins.OutOfCoinsComponent>().InstancePerLifetimeScope();

            // One registration exposes three services, so within a scope all three resolve to the
            // same Slot101Params instance.
            builder.RegisterType<Slot101Params>()
                .AsSelf()
                .As<IStackedIconsSlotParams>()
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            // The bet manager resolved as itself or as GameFeatureManager is one instance per
            // scope.
            builder.RegisterType<StaticLinesBetManager>()
                .AsSelf()
                .As<GameFeatureManager>()
                .InstancePerLifetimeScope();


            builder.RegisterType<Slot101WildActivatorComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<SymbolIconModelComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            // Built by hand, so the container supplies only the state listener, and the sound list
            // is the fixed one-element array given here.
            builder.Register(c =>
                    new AlternativeFreeSpinsBgSoundComponent(
                        c.Resolve<SlotStateListenerComponent>(),
                        new[]
                        {
                            "fs_bg_sound"
                        }))
                .InstancePerLifetimeScope();

            builder
                .RegisterType<CustomAnticipatorsReelSoundModelComponent>()
                .InstancePerLifetimeScope();

            // The list holds the ComplexIndex of each super symbol from IGraphicsSlotParams
            // (Slot101Params above), followed by six fixed values in the order written. For
            // example, super symbols with ComplexIndex 20 and 21 give [20, 21, 13, 14, 16, 18, 17,
            // 15], and no super symbols give just the six. ToList fixes the list when the
            // component is created.
            builder.Register(c =>
                    new UpperOrderedIconsDrawOrderComponent(c.Resolve<IGraphicsSlotParams>()
                        .SuperSymbols
                        .Select(x => x.ComplexIndex)
                        .Concat(new List<int>
                            {
                                13,
                                14,
                                16,
                                18,
                                17,
                                15,
                            }).ToList()))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot101FreeSpinsBgComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot101CrabWildsComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot101WhaleWildsComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot101JackpotIconComponent>()
                .InstancePerLifetimeScope();

            // With no lifetime modifier, Autofac creates a new controller on each resolve, unlike
            // the scope-shared components around it.
            builder.RegisterType<Slot101JackpotController>();

            builder.RegisterType<Slot101JackpotPanelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot101StackedWildActivator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot101StackedWildActivatorComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<TotalWinAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<BaseActionPlanBuilderComponent<Slot101ActionPlanBuilder>>()
                .InstancePerLifetimeScope();

            builder.RegisterType<CustomAutoSpinsListener>()
                .As<SpinGameLogicComponentListener>()
                .InstancePerLifetimeScope();

            // Registered under base types, so code asking for FooterComponent or
            // FooterEventSenderComponent gets the Slot101 variants.
            builder.RegisterType<FooterWithTotalWinComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            // Slot.Slot101.Footer resolves relative to the enclosing TelmeRia.Slot namespace.
            builder.RegisterType<Slot.Slot101.Footer.Slot101FooterEventSenderComponent>()
                .As<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<AnticipatorsActivatorComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot101AnticipationActivatorComponent>()
                .InstancePerLifetimeScope();

            // TypedParameter passes 5 to the constructor parameter of type int, a value the
            // container would not otherwise resolve.
            builder.RegisterType<NReelSpinSoundComponent>()
                .As<SpinSoundModelsComponent>()
                .WithParameter(TypedParameter.From(5))
                .InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();
        }
    }
}
