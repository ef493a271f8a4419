/*
 * Registers a multi-engine slot's services on top of MultiEngineComponentsBuilderModule: a respin
 * state-machine behavior and adapter, a config loaded under MachineId, and slot params and a
 * default reel engine built from that config. It also adds scatter landing and per-scope
 * components for jackpot, market, wheel, sounds and popups. MachineId is virtual, so a derived
 * module can load its own config through the same code. The config is registered only as itself,
 * so consumers resolve Slot199Config by its concrete type.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.CheatArea.Template;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.Slot199;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.RespinsSlot;
using TelmeRia.Slot.Slot.Slot137.Footer;
using TelmeRia.Slot.Slot.Slot190.RespinCounter;
using TelmeRia.Slot.Slot.Slot199;
using TelmeRia.Slot.Slot.Slot199.Components;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The module of slot 199 (a multi engine slot: its regular slot and its respins slot, as 189's): its config, slot
    /// params, the respins' state machine (as 189's module registers it), and what the components its builder adds take.
    /// </summary>
    public class Slot199BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Read each time the config lambda runs, so an override takes effect in every scope.
        /// </summary>
        protected virtual int MachineId => 199;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Only the generic respin behavior is added here; the overlap and extra-win behaviors
            // that the Slot137 and Slot190 modules register are not.
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            // Two As calls on one registration: the game state machine and the respins state
            // machine share one adapter per scope.
            builder
                .RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>()
                .As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>()
                .As<IRespinsStateMachine<SpinResponse>>()
                .InstancePerLifetimeScope();

            // Loaded under MachineId on first resolve in a scope, then shared by the slot params
            // and the default reel engine.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot199Config>(MachineId))
                .AsSelf()
                .InstancePerLifetimeScope();
            builder.Register(c => PostConstructionFactory.Create(() => new Slot199SlotParams(c.Resolve<Slot199Config>())))
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            // Reuses slot 137's footer component.
            builder.RegisterType<Slot137FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            // The regular engine index is read from the config at resolve time.
            builder.Register(c => new MultiEngineDefaultReelEngineComponent(c.Resolve<Slot199Config>().RegularEngineIndex))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot199TouchAreaPlaceholderTemplateProvider>()
                .As<ITouchAreaPlaceholderTemplateProvider>()
                .InstancePerLifetimeScope();

            // the scatter lands, as 240's module lands its scatter (the scatter icon is the slot params' default, 1)
            builder.Register(c => new LandedIconComponent(new List<int> { 1 }, "anim", "anticipation")).InstancePerLifetimeScope();
            // A single-icon landing for icon 1, the same icon the LandedIconComponent above plays.
            builder.Register(c => new BaseSingleLandingAnimationComponent<BaseLandingAnimator>(false, 1))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot199ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<StartSlotPopupComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            // Registered as itself so the respins counter panel at the end resolves this same
            // per-scope detector.
            builder.RegisterType<ReSpinsActivityEngineDetector>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<Slot199SoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot199JackpotComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot199SlotSwitcherComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot199CardIconAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot199OverlayIconsAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot199CustomBackgroundComponent>().InstancePerLifetimeScope();
            // The popup and the three market components are registered as concrete types only,
            // with their constructors wired from the scope.
            builder.RegisterType<Slot199ReSpinPopupComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot199MarketRequestDataProviderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot199MarketDataProviderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot199MarketComponent>().InstancePerLifetimeScope();
            builder.RegisterType<InfoTooltipComponent>().InstancePerLifetimeScope();
            // The wheel and the component that starts it on an event each live once per scope.
            builder.RegisterType<Slot199WheelOfFortuneComponent>().InstancePerLifetimeScope();
            builder.RegisterType<StartWheelOnEventComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot199DenominationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot199RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<CustomAnticipatorsReelSoundModelComponent>().InstancePerLifetimeScope();
            // the respins counter's names are 190's (a guess: nothing names 199's)
            builder.Register(c => new Slot199ReSpinCounterPanelComponent(new Slot190RespinCounterNameCounvention(),
                    c.Resolve<ReSpinsActivityEngineDetector>()))
                .InstancePerLifetimeScope();
        }
    }
}
