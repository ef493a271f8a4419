/*
 * Registers the Autofac services for machine 211 on top of the multi-engine components module. It
 * covers the custom config loaded by MachineId, graphics params, game logic, and replacements for
 * the footer, icon model and reel engine. It also covers sounds, popups, the state machine
 * behavior, animation and feature components, jackpot components and three landing animators.
 * Several registrations read settings from the same Slot211Config instance, which is loaded once
 * per lifetime scope. base.Load runs first so the replacements here win single-service resolution.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot203;
using TelmeRia.Slot.Slot.Slot211;
using TelmeRia.Slot.Slot.Slot211.Animations;
using TelmeRia.Slot.Slot.Slot211.ChangeBet;
using TelmeRia.Slot.Slot.Slot211.Conditions;
using TelmeRia.Slot.Slot.Slot211.StateMachine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot211;
using Slots.Common.Utils;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Slot.SlotCommon.GameStateMachine;
using TypeExtensions = Slots.Common.Utils.TypeExtensions;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot211BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Virtual so a derived module can load another machine's config while reusing every
        /// registration below. Here only the config lookup reads it.
        /// </summary>
        protected virtual int MachineId => 211;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            // Registered only as Slot211Config, not as ICustomGameConfig. Every lambda below that
            // resolves it within the same scope receives this one loaded instance.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot211Config>(MachineId))
                .As<Slot211Config>()
                .InstancePerLifetimeScope();

            builder.Register(c => PostConstructionFactory.Create<Slot211SlotParams>(() => new Slot211SlotParams()))
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            builder.RegisterType<NewGameStateMachineComponent>()
                .As<BaseGameLogicComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<FooterWithChangeBetRequestComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>()
                .As<EnvironmentComponents.DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            // Resolvable only under its own type. The ReelEngineComponentBase service is supplied
            // by the MultiEngineReelEngineComponent registration below.
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<TotalWinAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ConditionalRandomSlotSoundComponent>()
                .InstancePerLifetimeScope();

            builder.Register(c => new StartSlotPopupComponent("start"))
                .InstancePerLifetimeScope();

            builder.Register(c => new MultiEngineReelEngineComponent(true))
                .As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();

            // The condition provider and scene provider come from the current scope, and the sound
            // name string is passed exactly as written.
            builder.Register(c => new ConditionalWelcomeSoundComponent(
                    c.Resolve<IConditionProvider>(), c.Resolve<ISlotSceneProvider>(),
                    "welcom_sound"))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot211StartBonusComponent>()
                .As<StartBonusComponent>()
                .InstancePerLifetimeScope();

            // Adds this behavior to the IStateMachineBehavior services. An IEnumerable resolution
            // includes it alongside any others registered by the base module.
            builder.RegisterType<Slot211GameStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot211RegularSpinAnimationComponent>()
                .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot211BonusAnimationComponent>()
                .As<BonusAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot211ScatterAnimationComponent>()
                .As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot211FreeSpinsAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot211MultiplierFeatureComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot211ConditionRegistrar>()
                .As<IConditionRegistrar>()
                .InstancePerLifetimeScope();

            // The state listener is resolved from the scope, and the two sound names are passed as
            // literals in this order.
            builder.Register(c => new AlternativeAutoSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>(), "free_spins_fs", "reels_spin"))
                .InstancePerLifetimeScope();

            builder.Register(c => new Slot203JackpotTooltipComponent(c.Resolve<ITouchAreaProvider>(), "btn_jackpot", "tooltip", false))
                .InstancePerLifetimeScope();

            // The jackpot component receives the progressive id constant, the shared per-scope
            // config, and the game state machine, all resolved from the same scope.
            builder.Register(c => new Slot211JackpotComponent(Slot211Constants.JackpotProgressiveIds,
                c.Resolve<Slot211Config>(), c.Resolve<TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse>>()))
                .InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>()
                .InstancePerLifetimeScope();
            
            // The id list is 1, then ScatterFSIconId, then every ExpandingIconsIds entry in order.
            // For example, ScatterFSIconId 10 with ExpandingIconsIds {3, 4} gives {1, 10, 3, 4}.
            // Duplicates are kept. The config is resolved twice but is the same instance within
            // the scope.
            builder.Register(c => new LandedIconComponent(
                    new List<int> { 1, c.Resolve<Slot211Config>().ExpandingWild.ScatterFSIconId }
                        .Concat(c.Resolve<Slot211Config>().ExpandingWild.ExpandingIconsIds).ToList(),
                    "anim", new[] { "anticipation" }))
                .InstancePerLifetimeScope();
            
            // This is the first of three ILandingAnimator registrations. An IEnumerable resolution
            // yields all three in this order, while a single resolution yields only the last one,
            // the animator for icon 1.
            builder.Register(c => new Slot211ExpandingWildLandingAnimationComponent(
                    0,
                    true,
                    c.Resolve<Slot211Config>().ExpandingWild.ExpandingIconsIds, c.Resolve<Slot211Config>()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
            
            // Same setup as the next registration, except the watched id comes from the config's
            // scatter free spins setting instead of the literal 1.
            builder.Register(c => new BaseLandingAnimationComponent<ConditionalLandingAnimator>
                (TypeExtensions.GetArray(0),
                    false,
                    new[] { c.Resolve<Slot211Config>().ExpandingWild.ScatterFSIconId }))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
            
            builder.Register(c => new BaseLandingAnimationComponent<ConditionalLandingAnimator>(
                    TypeExtensions.GetArray(0),
                    false,
                    new[] { 1 }))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            // No lifetime is set, so each resolution creates a new controller. Because it is
            // ExternallyOwned, the container never disposes it, and whoever resolves it is
            // responsible for cleanup.
            builder.RegisterType<ChangeBetPopupController>()
                .ExternallyOwned();
        }
    }
}
