/*
 * Wires the Autofac container for machine 248 on top of the multi-engine base module, whose
 * registrations load first so that each later one here becomes the default for its service. It
 * adds a respin-aware game state machine with its behaviors and a custom config that also serves
 * as the train carriage source. It also adds landing, animation, sound, jackpot, train and
 * response-validation components. Every registration lives per lifetime scope, so a type exposed
 * under several services is one shared instance within a scope.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.Slot248;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Slot.Slot137.Footer;
using TelmeRia.Slot.Slot.Slot179.Animations;
using TelmeRia.Slot.Slot.Slot203;
using TelmeRia.Slot.Slot.Slot218;
using TelmeRia.Slot.Slot.Slot240.FreeSpins;
using TelmeRia.Slot.Slot.Slot248;
using TelmeRia.Slot.Slot.Slot270.ResponseValidator;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine.Components;
using Slots.Common.Utils;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;

namespace TelmeRia.Slot.BootstrapperModules {
    /// <summary>
    /// Takes the shared multi-engine setup from MultiEngineComponentsBuilderModule and adds the
    /// services for this machine, overriding any base registration of the same service.
    /// </summary>
    public class Slot248BuilderModule : MultiEngineComponentsBuilderModule {
        protected override void Load(ContainerBuilder builder) {
            // Must run first: Autofac treats the last registration of a service as its default, so
            // calling it after the lines below would let base registrations take precedence over
            // these.
            base.Load(builder);
            // Three IStateMachineBehavior implementations are registered here; a consumer of
            // IEnumerable<IStateMachineBehavior> receives all three in this order, while a single
            // resolve gets only the last one.
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>().InstancePerLifetimeScope();
            // One adapter instance per scope answers both the generic IGameStateMachine and
            // IRespinsStateMachine, so code holding either interface works with the same object.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>()
                .As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>()
                .As<IRespinsStateMachine<SpinResponse>>().InstancePerLifetimeScope();

            // A lambda registration lets the literal offset and scale vectors be passed alongside
            // the resolved DeviceScreen.
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-30, 20), new Vector2D(1, 1.12f)))
                .InstancePerLifetimeScope();

            // The config is loaded for the id that ICurrentSlotIdStorage holds when it is first
            // resolved in a scope, and that one loaded object serves both Slot248Config and
            // ITrainCarriages consumers.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot248Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .As<Slot248Config>()
                .As<ITrainCarriages>()
                .InstancePerLifetimeScope();

            // Exposed only as IGraphicsSlotParams, so a request for Slot248SlotParams itself will
            // not resolve.
            builder.Register(c => PostConstructionFactory.Create(()=>new Slot248SlotParams()))
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            // Uses the same one-element list {1} as the draw-order component registered below, so
            // the two should be changed together.
            builder.Register(c => new LandedIconComponent(new List<int>{1}, "anim", "anticipation"))
                .InstancePerLifetimeScope();
            // Registered as ILandingAnimator with the arguments false and 1; it is the only
            // ILandingAnimator this module adds.
            builder.Register(c => new BaseSingleLandingAnimationComponent<Slot248LandingAnimator>(
                    false,
                    1
                ))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            builder.Register(c => new MultiEngineIconsDrawOrderComponent(new List<int>{1}))
                .InstancePerLifetimeScope();

            builder.RegisterType<FooterUnlockOnIdleComponent>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            // Consumers typed against DefaultIconModelComponent receive this subclass instead.
            builder.RegisterType<MultiEngineSymbolIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<InitialReelsSetter>().As<IInitialReelsSetter>().InstancePerLifetimeScope();
            builder.RegisterType<Slot137FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineSingleHolderLineRendererComponent>().InstancePerLifetimeScope();
            // TypedParameter.From(0) supplies 0 for an int constructor parameter; every other
            // parameter is resolved from the container.
            builder.RegisterType<MultiEngineWithConfigDefaultReelEngineComponent>()
                .WithParameter(TypedParameter.From(0))
                .InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            // Qualified from the Slot namespace because the usings import only Slot240.FreeSpins,
            // not Slot240 itself.
            builder.RegisterType<Slot.Slot240.Slot240RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot248RespinFreeSpinAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot179ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            // The three strings are passed as fixed arguments alongside the resolved
            // SlotStateListenerComponent.
            builder.Register(c => new AutoSpinsFreeSpinsSoundComponent(
                    c.Resolve<SlotStateListenerComponent>(), 
                    "free_spins_bg", 
                    "reels_spin_1", "respin_background"
                ))
                .InstancePerLifetimeScope();

            // AsSelf plus ITrainController gives both kinds of consumer the same per-scope
            // instance; train prizes and train sound below follow the same pattern.
            builder.RegisterType<Slot248TrainControllerComponent>().AsSelf().As<ITrainController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot248Switcher>().InstancePerLifetimeScope();
            // IActivityReSpinDetector is registered twice, here and further down. A single resolve
            // returns the later ReSpinsActivityEngineDetector, while an enumerable resolve returns
            // both, with the inactivity detector first.
            builder.RegisterType<ReSpinsInactivityEngineDetector>().As<IActivityReSpinDetector>().InstancePerLifetimeScope();
            builder.RegisterType<Slot218RespinWinLinesPlayer>().InstancePerLifetimeScope();
            builder.RegisterType<Slot248IconCorrector>().InstancePerLifetimeScope();
            builder.RegisterType<StartSlotPopupComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot203JackpotTooltipComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot248JackpotsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot248FreeSpinsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TrainPrizesProviderComponent>().AsSelf().As<ITrainPrizes>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinsActivityEngineDetector>().As<IActivityReSpinDetector>().InstancePerLifetimeScope();
            builder.RegisterType<FreeSpinsActivityEngineDetector>().As<IActivityFreeSpinsDetector>().InstancePerLifetimeScope();
            builder.RegisterType<Slot248TrainSoundComponent>().AsSelf().As<ITrainSound>().InstancePerLifetimeScope();
            builder.RegisterType<ResponseValidatorComponent>().InstancePerLifetimeScope();
            // Registered after base.Load, so Slot248ResponseValidator is the default
            // IResponseValidator.
            builder.RegisterType<Slot248ResponseValidator>().As<IResponseValidator>().InstancePerLifetimeScope();
        }
    }
}
