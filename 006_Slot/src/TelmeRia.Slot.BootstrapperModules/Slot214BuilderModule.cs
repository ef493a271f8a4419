/*
 * Builds the Autofac registrations for sub-game 214 on top of the multi-engine base module. Load
 * runs the base registrations first, then adds respin state-machine behaviors, info, progress,
 * sound and wild components, and swaps in 214 types under base services such as the footer, icon
 * model, anticipator activator and spin animations. Almost every registration is
 * InstancePerLifetimeScope, so components resolved in one scope share one config, one set of
 * activity detector bridges and one state machine adapter. Spin requests pass through two
 * decorators, and the respin detector is reachable only by name through the event sender.
 */
using Autofac;
using Autofac.Core;
using Autofac.Features.Decorators;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Slot.Slot137.Footer;
using TelmeRia.Slot.Slot.Slot196;
using TelmeRia.Slot.Slot.Slot196.FastCash;
using TelmeRia.Slot.Slot.Slot196.RandomWild;
using TelmeRia.Slot.Slot.Slot211.Animations;
using TelmeRia.Slot.Slot.Slot214;
using TelmeRia.Slot.Slot.Slot214.Animations;
using TelmeRia.Slot.Slot.Slot214.Features;
using TelmeRia.Slot.Slot.Slot214.Footer;
using TelmeRia.Slot.Slot.Slot214.Moving;
using TelmeRia.Slot.Slot.Slot214.Progress;
using TelmeRia.Slot.Slot.Slot214.StateMachine;
using TelmeRia.Slot.Slot.Slot253.SlotSwitcher;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Slot;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot214BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Passed to LoadCustomConfig, so each scope's Slot214Config is the one stored for sub-game
        /// 214.
        /// </summary>
        private const int SubGameId = 214;
        /// <summary>
        /// Links the named ReSpinsActivityEngineDetector registration to the parameter handed to
        /// Slot253EventSender; both sides must use this same string or that resolve fails.
        /// </summary>
        private const string ReSpinsActivityEngineDetectorKey = "ReSpinsActivityEngineDetector";

        protected override void Load(ContainerBuilder builder)
        {
            // Base registrations must come first, because for a single resolve Autofac uses the
            // last registration of a service, so the types registered below under base services
            // such as FooterComponent take precedence over anything base.Load registered for them.
            base.Load(builder);

            // Each of these four registrations adds one IStateMachineBehavior; resolving a
            // collection of that interface returns all of them in registration order, while a
            // single resolve returns only the last.
            builder.RegisterType<Slot214StateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            // One registration exposed as two services, so within a scope IGameStateMachine and
            // IRespinsStateMachine resolve to the same adapter instance.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>()
                .As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>()
                .As<IRespinsStateMachine<SpinResponse>>()
                .InstancePerLifetimeScope();
            
            // Loaded once per lifetime scope; both walking wild components at the end read
            // MoveToCollideDuration from this same instance.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot214Config>(SubGameId))
                .InstancePerLifetimeScope();
            
            // Resolving IList<ActivityDetectorBridge> gathers every bridge registration; because
            // each bridge is per scope, these params and Slot214SlotSwitcherComponent receive the
            // same bridge instances.
            builder.Register(c => PostConstructionFactory.Create(() => new Slot214SlotParams(c.Resolve<Slot214InactiveIconsComponent>(), c.Resolve<IList<ActivityDetectorBridge>>()))).As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            // Registering the same type three times gives three separate registrations, so the
            // resolved bridge list holds one instance per registration, while a plain resolve of
            // ActivityDetectorBridge yields only the last.
            builder.RegisterType<ActivityDetectorBridge>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<ActivityDetectorBridge>()
                .InstancePerLifetimeScope();
            builder.RegisterType<ActivityDetectorBridge>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot214LockComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot214LeftInfoPanelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot214RightInfoPanelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot214LeftProgressPanelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot214RightProgressPanelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot214TooltipComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot214InfoPanelComponentBase>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot214BackgroundSoundComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();

            // Registered under the base AnticipatorsActivatorComponent type, so code asking for
            // that service gets the multi-engine variant.
            builder.RegisterType<MultiEngineAnticipatorActivatorComponent>()
                .As<AnticipatorsActivatorComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot214CompetitiveFreeSpinsComponent>()
                .InstancePerLifetimeScope();


            builder.RegisterType<Slot214BonusIndicatorComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot214RespinWinComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot214PreliminaryLineAnimationComponent>()
                .InstancePerLifetimeScope();

            // The wild icon ids go in as the first argument and an empty array as the second.
            builder.Register(_ => new MultiEngineStickyIconsDrawOrderComponent(Slot214Constants.WildIconIds, Array.Empty<int>()))
                .InstancePerLifetimeScope();

            // Takes the regular engine ids plus the same per-scope bridge list that
            // Slot214SlotParams receives.
            builder.Register(c => new Slot214SlotSwitcherComponent(
                    Slot214Constants.RegularEngineIds,
                    c.Resolve<IList<ActivityDetectorBridge>>()))
                .InstancePerLifetimeScope();

            // The IActivityReSpinDetector constructor parameter is filled from the named
            // registration; the detector has no unnamed registration, so an ordinary typed resolve
            // would not find it. Registrations are read at resolve time, so registering the
            // detector further down works.
            builder.RegisterType<Slot253EventSender>()
                .WithParameter(ResolvedParameter.ForNamed<IActivityReSpinDetector>(ReSpinsActivityEngineDetectorKey))
                .InstancePerLifetimeScope();
            
            // TypedParameter matches by type, so the literal fs_counter fills the constructor's
            // string parameter.
            builder.RegisterType<Slot214FreeSpinsCounterComponent>()
                .WithParameter(TypedParameter.From("fs_counter"))
                .InstancePerLifetimeScope();
            
            // Each of these three components gets its int constructor parameter from the literal
            // passed here, matched by type alone.
            builder.RegisterType<Slot214WildReelComponent>()
                .WithParameter(TypedParameter.From(14))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot214RandomWildComponent>()
                .WithParameter(TypedParameter.From(18))
                .InstancePerLifetimeScope();

            // This same per-scope instance is also passed to the Slot214SlotParams factory.
            builder.RegisterType<Slot214InactiveIconsComponent>()
                .WithParameter(TypedParameter.From(6))
                .InstancePerLifetimeScope();

            builder.RegisterType<ReSpinsActivityEngineDetector>()
                .Named<IActivityReSpinDetector>(ReSpinsActivityEngineDetectorKey)
                .InstancePerLifetimeScope();

            // Within a scope, direct resolves of the concrete type and the IResponseModifier
            // service get the same instance.
            builder.RegisterType<Slot214ResponseReelsModifier>()
                .AsSelf()
                .As<IResponseModifier<SpinResponse>>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot214ConditionRegistrar>()
                .As<Core.Conditions.IConditionRegistrar>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot214FooterComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot137FooterEventSenderComponent>()
                .As<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot214PopupEventSenderComponent>()
                .As<PopupEventSenderComponent>()
                .InstancePerLifetimeScope();
            
            // Autofac applies decorators in registration order, so the base ISpinRequestor is
            // wrapped by ModifiableDecoratorSpinRequestor, and that by
            // MultiEngineDecoratorSpinRequestor, which is the outermost object callers receive.
            builder.RegisterDecorator<ModifiableDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
            builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();

            builder.RegisterType<Slot214RegularSpinAnimationComponent>()
                .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            
            // One instance per scope serves both as an ILineAnimator and as the
            // FreeSpinAnimationComponent.
            builder.RegisterType<Slot214RespinFreeSpinAnimationComponent>()
                .As<ILineAnimator>()
                .As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            // Built with a lambda so that a config value can be passed in; it depends on the
            // Slot214Config registration and, through it, on ISlotConfigManager.
            builder.Register(c => new Slot214WalkingWildFreeSpinsComponent(c.Resolve<Slot214Config>().MoveToCollideDuration))
                .InstancePerLifetimeScope();

            builder.Register(c => new Slot214SherlokWalkingWildComponent(c.Resolve<Slot214Config>().MoveToCollideDuration))
                .InstancePerLifetimeScope();
        }
    }
}
