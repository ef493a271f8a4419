/*
 * Wires three slot machines into an Autofac container, one module per machine, each overriding
 * Load to add that machine's services on top of what its base module registers. Every module calls
 * base.Load before its own registrations. Autofac resolves a single service from the last
 * registration made for it, so any service registered both here and in the base module resolves to
 * the registration made here. Almost every registration is InstancePerLifetimeScope, so one game
 * session's scope shares a single instance of each component. Several constructor arguments are
 * resolved from other registrations when the component is first activated.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Monosyne;
using Slots.Common.Utils;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.ExternalBonusGame;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.ExtraWin.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using TelmeRia.Shared.Slot.ReelNetAPI.Module;
using TelmeRia.Shared.Slot.ScatterGame;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using TelmeRia.Slot.Slot.Slot125.Animations;
using TelmeRia.Slot.Slot.Slot237;
using TelmeRia.Slot.Slot.Slot237.Animations;
using TelmeRia.Slot.Slot.Slot253.Footer;
using TelmeRia.Slot.Slot.Slot273.Animations;
using TelmeRia.Slot.Slot.Slot277.StartPopup;
using TelmeRia.Slot.Slot.Slot278;
using TelmeRia.Slot.Slot.Slot287.FreeSpins;
using TelmeRia.Slot.Slot.Slot290.Slot;
using TelmeRia.Slot.Slot.Slot30;
using TelmeRia.Slot.Slot.Slot30.Scatter;
using TelmeRia.Slot.Slot.Slot3;
using TelmeRia.Slot.Slot.Slot307.StartSlot;
using TelmeRia.Slot.Slot.Slot311;
using TelmeRia.Slot.Slot.Slot311.Conditions;
using TelmeRia.Slot.Slot.Slot311.ExtraWin;
using TelmeRia.Slot.Slot.Slot311.Footer;
using TelmeRia.Slot.Slot.Slot311.Modules;
using TelmeRia.Slot.Slot.Slot313;
using TelmeRia.Slot.Slot.Slot313.Config;
using TelmeRia.Slot.Slot.Slot313.ExtraBonus;
using TelmeRia.Slot.Slot.Slot313.FreeSpin;
using TelmeRia.Slot.Slot.Slot313.Progressive;
using TelmeRia.Slot.SlotCommon;
using Slot313Config = TelmeRia.Slot.Slot.Slot313.Config.Slot313Config;
using Slot313SlotConfig = TelmeRia.Slot.Slot.Slot313.Config.Slot313SlotConfig;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Container setup for Slot30. It reuses the Slot277 scatter requestor and builds its state
    /// machine through the dynamic state machine base module.
    /// </summary>
    public class Slot30BuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Runs first so that the registrations below can supersede base defaults for the same
            // services.
            base.Load(builder);

            // Autofac keeps every IStateMachineBehavior registration, so this one is added to any
            // collection of behaviors rather than replacing the others.
            builder.RegisterType<Slot30ScatterResumeStateMachineBehavior>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            
            // A new params object is built for each scope, with ShowFooterInMiniGame turned off
            // and every other property left at its default.
            builder.Register(c => new DefaultGraphicsSlotParams
            {
                ShowFooterInMiniGame = false
            }).As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            builder.RegisterType<Slot30FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            // Registered only as its concrete type, so consumers must ask for
            // AlternativeBgSoundComponentWithScatter itself. The state listener is resolved at
            // activation, and the three strings are passed through unchanged.
            builder.Register(c => new AlternativeBgSoundComponentWithScatter(c.Resolve<SlotStateListenerComponent>(),"sound", "stop_sound", "free_spins_bg")).InstancePerLifetimeScope();
            builder.RegisterType<SymbolIconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnticipatorsActivatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot30PickOnScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            // The constructor arguments are fixed literals and are passed as they stand.
            builder.Register(c => new ScatterType(true, 13, "PICK A LIMBO", "back_button")).InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot30ScatterGameComponent>().InstancePerLifetimeScope();
            // The requestor comes from the Slot277 namespace and is exposed through the shared
            // IScatterGameRequestor interface.
            builder.RegisterType<Slot.Slot277.ScatterGame.Slot277ScatterGameRequestor>().As<Shared.Slot.ScatterGameSelector.Requestor.IScatterGameRequestor>().InstancePerLifetimeScope();
            builder.RegisterType<ResponseConverter>().InstancePerLifetimeScope();
            // The slot id is read from ICurrentSlotIdStorage when GameInfo is first resolved in a
            // scope, not when the module loads.
            builder.Register(c => new GameInfo(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId)).InstancePerLifetimeScope();
            // The TypedParameter fills BetManager's int constructor parameter with 10. The same
            // instance is served both as BetManager and as GameFeatureManager.
            builder.RegisterType<BetManager>().WithParameter(new TypedParameter(typeof(int), 10)).AsSelf().As<GameFeatureManager>().InstancePerLifetimeScope();
        }
    }

    /// <summary>
    /// Container setup for Slot311. Most of its features come from dedicated sub-modules, and the
    /// remaining registrations choose concrete components.
    /// </summary>
    public class Slot311BuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            
            // Each sub-module contributes its own registrations when the container is built.
            builder.RegisterModule<Slot311StateMachineModule>();
            builder.RegisterModule<Slot311BigIconsModule>();
            builder.RegisterModule<Slot311ConfigModule>();
            builder.RegisterModule<Slot311ScattersModule>();
            builder.RegisterModule<Slot311FreeSpinsModule>();
            builder.RegisterModule<Slot311FakeReelsModule>();
            builder.RegisterModule<Slot311ProgressiveModule>();
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<StartSlotPopupModule>();
            builder.RegisterModule<ModifiableProvidersRegistrarModule>();
            // The generic argument ties the external bonus adapter to the SpinResponse type.
            builder.RegisterModule<ExternalBonusGameToCommonBonusAdapterModule<SpinResponse>>();
            builder.Register(c => new GameInfo(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId)).InstancePerLifetimeScope();
            builder.RegisterType<Slot311Params>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.RegisterType<Slot311ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();

            // A validator from the Slot278 namespace is reused as this machine's start popup
            // validator.
            builder.RegisterType<Slot278StartSlotPopupValidator>().As<IStartSlotPopupValidator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot311StartGameResponseModifier>().As<IStartGameResponseModifier>()
                .InstancePerLifetimeScope();
 
            // The module is added as a configured instance, so its BonusGameType property is set
            // to MultipleReels before it loads.
            builder.RegisterModule(new DefaultBonusGameTypeModifierModule
                {BonusGameType = Slots.Common.ExternalBonus.ExternalBonusGameType.MultipleReels});

            // Wraps the existing IExtraWinController registration, so consumers receive the
            // Slot311 decorator with the original controller inside it.
            builder.RegisterDecorator<Slot311FooterLockingExtraWinControllerDecorator, IExtraWinController>();
            // DeviceScreen is resolved from the container, and the two vectors are fixed literals.
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(10,35), new Vector2D(0.96f,0.98f))).InstancePerLifetimeScope();
            builder.RegisterType<OutOfCoinsComponent>().InstancePerLifetimeScope();
            // This registration and the next create two separate named instances. This one gets
            // explicit constructor strings. The next lets Autofac pick a constructor it can
            // satisfy. Both are available only to consumers that request them by name.
            builder.Register(c => new CustomBackgroundComponent("bg", "bg_0", "bg_1", "respin")).Named<CustomBackgroundComponent>("bg").InstancePerLifetimeScope();
            builder.RegisterType<CustomBackgroundComponent>().Named<CustomBackgroundComponent>("background").InstancePerLifetimeScope();
            builder.RegisterType<Slot287FreeSpinsPanelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot290JackpotTooltipComponent>().InstancePerLifetimeScope();
            // Flattens all LandingIcons values into one list of distinct ids. For example, values
            // {1,2} and {2,5} yield [1,2,5], keeping the order in which each id first appears.
            builder.Register(c => new LandedIconComponent(c.Resolve<ILandingIconsConfig>().LandingIcons.SelectMany(kvp => kvp.Value).Distinct().ToList(), "anim")).InstancePerLifetimeScope();
            builder.Register(c => new AlternativeAutoSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>(),"free_spins_bg", "reels_spin_1")).InstancePerLifetimeScope();
            builder.RegisterType<ConditionalRandomSlotSoundComponent>().As<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RightIconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            // The bool constructor parameter of ReelEngineComponent is supplied as true.
            builder.RegisterType<ReelEngineComponent>().WithParameter(new TypedParameter(typeof(bool), true)).As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            // The footer generic is closed over Slot253Footer, a type from the Slot253 namespace.
            builder.RegisterType<FooterWithTotalWinComponent<Slot253Footer>>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot311FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
        }
    }

    /// <summary>
    /// Container setup for Slot313, built on the multi-engine base module. Its landing and
    /// good-fortune components read their settings from a per-slot custom config.
    /// </summary>
    public class Slot313BuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<StartSlotPopupModule>();
            // These five free-spin popup modules together supply the common and multiple-states
            // start, end and re-trigger popups.
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesReTriggerModule>();
            builder.RegisterModule<FreeSpinPopupsCommonStatesSetupModule>();
            builder.RegisterModule<Slot313ProgressiveModule>();
         

            builder.RegisterModule<ExternalBonusGameMachineModule<SpinResponse>>();
            // All three behaviors are kept as separate registrations, so resolving the collection
            // of IStateMachineBehavior returns each of them.
            builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ScatterResumeStateMachineBehavior>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<Slot313StateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();


            builder.RegisterType<Slot307StartSlotPopupComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot313BonusEndedComponent>().InstancePerLifetimeScope();



            builder.RegisterType<Slot313StartFreeSpinsPopupDataProvider>().As<IStartFreeSpinsPopupDataProvider>().InstancePerLifetimeScope();
            // Loads the custom config for the current slot id once per scope. Every later config
            // lookup in this module reads from that single loaded instance.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot313Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();
            // Exposes the config's Slot section as a service of its own type, so components can
            // depend on that section without the whole config.
            builder.Register(c => c.Resolve<Slot313Config>().Slot).InstancePerLifetimeScope();
            // OnActivated runs after Autofac has constructed the params, so PostConstruction is
            // called once for each instance before any consumer receives it.
            builder.RegisterType<Slot313SlotParams>()
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope().OnActivated(h =>
                {
                    h.Instance.PostConstruction();
                });
            builder.RegisterType<OutOfCoinsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            // A named parameter binds the constructor argument called buttonId to the string
            // info_button.
            builder.RegisterType<InfoTooltipComponent>().WithParameter("buttonId", "info_button").InstancePerLifetimeScope();
            // As on the single-engine setup, the bool constructor parameter is supplied as true,
            // here for the multi-engine reel component.
            builder.RegisterType<MultiEngineReelEngineComponent>().As<ReelEngineComponentBase>().WithParameter(new TypedParameter(typeof(bool), true)).InstancePerLifetimeScope();
            builder.RegisterType<AdditionalFreeSpinsBgComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot313SoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot313TotalWinAnimationComponent>().As<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            // Uses the non-generic footer, unlike the Slot253-typed footer registered for Slot311.
            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot277StartSlotPopupValidator>().As<IStartSlotPopupValidator>().InstancePerLifetimeScope();

            // Landing animation is limited to a single icon, the scatter id from the config, with
            // two animation names passed.
            builder.Register(c => new LandedIconComponent(new List<int>{c.Resolve<Slot313SlotConfig>().ScatterIconId}, "anim", "anticipation")).InstancePerLifetimeScope();
            // The engine indexes come from RegularEngineIndex.GetArray(), and the scatter id is
            // read from the same config section at activation.
            builder.Register(c => new BaseLandingAnimationComponent<ConditionalLandingAnimator>(c.Resolve<Slot313SlotConfig>().RegularEngineIndex.GetArray(), false, c.Resolve<Slot313SlotConfig>().ScatterIconId)).As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot125RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot125ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237FreeSpinsAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot273BonusAnimationComponent>().As<BonusAnimationComponent>().InstancePerLifetimeScope();
            // Both good-fortune values come from the slot config section, so changing the config
            // changes this component without any code change.
            builder.Register(c => new Slot237GoodFortuneComponent(c.Resolve<Slot313SlotConfig>().GoodFortuneProbability, c.Resolve<Slot313SlotConfig>().GoodFortuneMinimalWinMultiplier)).InstancePerLifetimeScope();
        }
    }

}
