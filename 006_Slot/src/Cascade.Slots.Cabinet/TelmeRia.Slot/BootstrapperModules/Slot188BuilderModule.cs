/*
 * Registers the Autofac components for this machine on top of the dynamic state machine builder's
 * own registrations. It adds respin state machine behaviors and one adapter that serves both game
 * state machine interfaces, then slot params and a custom config loaded per lifetime scope, then
 * the footer, icon, landing, jackpot, animation and sound components. Every registration here is
 * per lifetime scope. As a result, the jackpot component and anything else resolved in one scope
 * share the same config and state machine instances.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot135.StateMachine;
using TelmeRia.Slot.Slot.Slot144;
using TelmeRia.Slot.Slot.Slot171.BreakingTiles;
using TelmeRia.Slot.Slot.Slot188;
using TelmeRia.Slot.Slot.Slot188.Bingo;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using JetBrains.Annotations;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Marks the module as used even though nothing references it directly, so JetBrains code
    /// analysis does not flag it.
    /// </summary>
    [UsedImplicitly]
    public class Slot188BuilderModule : DynamicGameStateMachineBuilderModule
    {
        /// <summary>
        /// Selects which custom config LoadCustomConfig reads. The registration lambda reads this
        /// field at resolve time, not at Load time.
        /// </summary>
        private int MachineId = 188;

        protected override void Load(ContainerBuilder builder)
        {
            // Runs first so that any registration below for a service the base also registers wins
            // a single resolve, because Autofac returns the last registration.
            base.Load(builder);
            // Each behavior is registered under the same service. Resolving
            // IEnumerable<IStateMachineBehavior> yields all four in registration order, while a
            // single resolve yields only the last.
            builder.RegisterType<Slot135StateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            // The As calls are chained on one registration, so both interfaces resolve to the same
            // adapter instance within a scope.
            builder
                .RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>()
                .As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>()
                .As<IRespinsStateMachine<SpinResponse>>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot188SlotParams>()
                .As<IGraphicsSlotParams>()
                .AsSelf()
                .InstancePerLifetimeScope();
            // The lambda runs on the first resolve in each scope. The config object it returns is
            // shared by IJackpotConfig and Slot188Config, so the jackpot component below receives
            // this instance.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot188Config>(MachineId)).As<IJackpotConfig>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RightIconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot188SkipExtraWinComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot188DynamicIconComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot188BingoComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot144ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot188RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            // The literals 1 and 13 are the same values given separately to the two landing
            // animators that follow.
            builder.Register(c => new LandedIconComponent(new List<int>{1, 13}, "anim", new [] { "anticipation" })).InstancePerLifetimeScope();
            // Two components are registered as ILandingAnimator. A collection resolve returns both
            // in this order, while a single resolve returns the one registered next.
            builder.Register(c => new BaseSingleLandingAnimationComponent<Slot188BingoLandingAnimator>(false, new [] { 13 })).As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.Register(c => new BaseSingleLandingAnimationComponent<ConditionalLandingAnimator>(false, new [] { 1 })).As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot171TooltipComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            // Built by hand so that the constant id list can be passed alongside the resolved
            // config and state machine.
            builder.Register(c => new Slot188JackpotComponent(
                Slot188Constants.JackpotsIds,
                c.Resolve<Slot188Config>(),
                c.Resolve<IGameStateMachine<SpinResponse>>()
            )).InstancePerLifetimeScope();
            builder.Register(c => new Slot188WildReelComponent(2)).InstancePerLifetimeScope();
            builder.RegisterType<WelcomeSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            // The listener is resolved from the container when this component is first created in
            // a scope.
            builder.Register(c => new AlternativeFreeSpinsBgSoundComponent(
                c.Resolve<SlotStateListenerComponent>(),
                new []{"reels_spin_0"}
            )).InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
        }
    }
}
