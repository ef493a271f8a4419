/*
 * Wires one slot game's services into an Autofac container. Load runs the base multi-engine
 * registrations first, then adds shared and game-specific modules, then calls a fixed series of
 * helper methods for configuration, providers, reel engine, animators, footer, sounds, action
 * providers, workers, state-machine controllers, cash icons and the pick bonus. Most services live
 * once per lifetime scope, so every composite that names the same worker shares one instance
 * within that scope. Action providers are picked per spin type by key or name and get their reel
 * sound model injected by name. Workers are registered by name, nested into series, parallel,
 * sequence and condition-gated composites, and then bound to state names or state-pair
 * transitions. Named dependencies are resolved inside lambdas when a component is activated, so
 * each name must be registered by the time its owner is first resolved.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Core;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Maas.Modules;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.FakeReels.Respins;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Common.Environment;
using TelmeRia.Shared.Slot.Components;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Shared.Slot.Footer.Worker;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Workers;
using TelmeRia.Slot.Slot.Slot354.Anticipation;
using TelmeRia.Slot.Slot.Slot354.Animations.Workers;
using TelmeRia.Slot.Slot.Slot354.Listener;
using TelmeRia.Slot.Slot.Slot355.Animations.Workers;
using TelmeRia.Slot.Slot.Slot361.Footer;
using TelmeRia.Slot.Slot.Slot367.Landing;
using TelmeRia.Slot.Slot.Slot377.ActionProviders;
using TelmeRia.Slot.Slot.Slot377.Api.ApiService;
using TelmeRia.Slot.Slot.Slot377.CashIcons;
using TelmeRia.Slot.Slot.Slot377.Components;
using TelmeRia.Slot.Slot.Slot377.Conditions;
using TelmeRia.Slot.Slot.Slot377.Configs;
using TelmeRia.Slot.Slot.Slot377.Decorators;
using TelmeRia.Slot.Slot.Slot377.Features;
using TelmeRia.Slot.Slot.Slot377.Features.BonusGame;
using TelmeRia.Slot.Slot.Slot377.Features.BowlCollect;
using TelmeRia.Slot.Slot.Slot377.Features.CashIcons;
using TelmeRia.Slot.Slot.Slot377.Features.FlyingIcons;
using TelmeRia.Slot.Slot.Slot377.Features.Precog;
using TelmeRia.Slot.Slot.Slot377.Footer;
using TelmeRia.Slot.Slot.Slot377.Icons;
using TelmeRia.Slot.Slot.Slot377.Module;
using TelmeRia.Slot.Slot.Slot377.Providers;
using TelmeRia.Slot.Slot.Slot377.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot377.Providers.MysteryIcon;
using TelmeRia.Slot.Slot.Slot377.Providers.PickBonus;
using TelmeRia.Slot.Slot.Slot377.Providers.PickBonusRouteProvider;
using TelmeRia.Slot.Slot.Slot377.Providers.Progressions;
using TelmeRia.Slot.Slot.Slot377.Providers.Spin;
using TelmeRia.Slot.Slot.Slot377.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot377.Workers;
using TelmeRia.Slot.Slot.Slot377;
using TelmeRia.Slot.SlotCommon;

// ReSharper disable once CheckNamespace
namespace TelmeRia.Slot.Slot.Slot377.Module
{
    /// <summary>
    /// Subclasses can override the virtual methods for action providers, workers, footer and cash
    /// icons. An override that drops a named worker or provider makes the lambdas and controllers
    /// that resolve that name fail when they are activated.
    /// </summary>
    public class Slot377MaasBuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Order matters only where a service is registered more than once, because Autofac gives a
        /// single resolve the last registration for it. Calling base.Load first lets the entries
        /// below supersede base defaults for the same service, while collection consumers still
        /// receive every registration.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            
            builder.RegisterModule<MaasCommonSlotBuilderModule>();
            builder.RegisterModule<TelmeRia.Slot.Slot.Slot377.Module.Slot377MaasModule>();
            // A factory lambda supplies the touch-area name, which constructor injection alone
            // cannot provide; the touch-area provider comes from the same scope.
            builder.Register(c => new InfoTooltipComponent(c.Resolve<ITouchAreaProvider>(), "tooltip_btn"))
                .InstancePerLifetimeScope();
            
            builder.RegisterModule<PaytableModule>();
            
            // No lifetime is set, so Autofac's default creates a new controller on every resolve.
            // ExternallyOwned keeps the container from disposing it, so releasing it falls to
            // whoever resolved it.
            builder.RegisterType<DynamicPaytablePopupWithCloseSoundController<DynamicPaytablePopupWithArrowSounds>>()
                .As<PaytablePopupController>()
                .ExternallyOwned();
            
            // The condition keys passed to the conditional workers below, such as IsFreeSpinMode,
            // IsExtraWin and IsBonusExtraWin, are plain strings handed to IConditionProvider
            // together with the wrapped worker.
            builder.RegisterType<Slot377ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();

            // Workers named ExtraWin, Indicator_Show and the popup workers are referenced below
            // only by name. Any registration in the built container can satisfy them, because the
            // lambdas resolve them lazily.
            builder.RegisterModule<Slot377StateMachineModule>();
            builder.RegisterModule<Slot377FreeSpinsModule>();
            builder.RegisterModule<Slot377FakeReelsModule>();
            builder.RegisterModule<Slot377JackpotModule>();

            // All helpers write into the same builder. Named references are resolved at
            // activation, so reordering these calls does not break them, but it does change which
            // of two registrations for one service wins a single resolve.
            RegisterAnticipation(builder);
            RegisterConfiguration(builder);
            RegisterProviders(builder);
            RegisterReelEngine(builder);
            RegisterLandingAnimators(builder);
            RegisterDecorators(builder);
            RegisterIconOrdering(builder);
            RegisterFooter(builder);
            RegisterSounds(builder);
            RegisterActionProviders(builder);
            RegisterWorkers(builder);
            RegisterTransitions(builder);
            RegisterCashIcons(builder);
            RegisterPickBonus(builder);
            
            builder.RegisterType<RunnerComponentsLauncherComponent>().InstancePerLifetimeScope();
            builder.RegisterType<UpdateComponent>().InstancePerLifetimeScope();
            // Anything asking for the base SlotCenteringComponent type receives this layout-based
            // subclass.
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            
            // The icon model and enumerator are exposed under their base component types, so
            // shared multi-engine code that asks for those bases receives these variants.
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>()
                .As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377MultiEngineIconEnumeratorComponent>()
                .As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377EnumeratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377BowlController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377PrecogController>().InstancePerLifetimeScope();
            // The background component receives its fixed state names as strings; there is one
            // instance per scope.
            builder.Register(c => new Slot377CustomBackgroundComponent("bg", "default", "fs", "respin")).InstancePerLifetimeScope();
            
            builder.RegisterType<LevelExperienceComponent>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot273.Icons.Slot273IconsSwitcher>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377TopTapesReplacer>().InstancePerLifetimeScope();

            // A listener from another game's namespace is swapped in as the
            // SpinGameLogicComponentListener service.
            builder.RegisterType<Slot354SpinGameLogicComponentListener>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();
            
            // A single resolve of ISlotFastSpinConditionProvider receives this no-fast-spin
            // provider.
            builder.RegisterType<NoFastSpinConditionProvider>().As<ISlotFastSpinConditionProvider>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Each provider here differs from its siblings only in which named IReelSoundModel,
        /// RegularSounds or FreeSpinsSounds, its constructor receives. The ResolvedParameter
        /// predicate matches on type, so every IReelSoundModel constructor parameter gets that same
        /// model.
        /// </summary>
        protected virtual void RegisterActionProviders(ContainerBuilder builder)
        {
            // In Autofac a Named registration is a string-keyed one, which is why RegisterWorkers
            // can fetch this provider with ResolveKeyed and the string StartRegularSpin.
            builder.RegisterType<Slot377StartRegularSpinActionProvider>()
                .Named<ISlotActionProvider>("StartRegularSpin")
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IReelSoundModel),
                    (p, c) => c.ResolveNamed<IReelSoundModel>("RegularSounds")))
                .InstancePerLifetimeScope();
            
            // Keyed by SpinType.Regular, this is the provider the SlotStop worker receives. No
            // lifetime is set, so Autofac's default creates a new instance on each resolve.
            builder.RegisterType<Slot377RegularStopActionProvider>()
                .Named<ISlotActionProvider>("RegularStopActionProvider")
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IReelSoundModel),
                    (p, c) => c.ResolveNamed<IReelSoundModel>("RegularSounds")))
                .Keyed<ISlotActionProvider>(SpinType.Regular);

            // This has the same type and name as the previous registration but uses free-spin
            // sounds and is keyed by SpinType.Free. ResolveNamed with RegularStopActionProvider
            // returns this one, since the last registration for a name wins, while keyed lookups
            // still tell the two apart.
            builder.RegisterType<Slot377RegularStopActionProvider>()
                .Named<ISlotActionProvider>("RegularStopActionProvider")
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IReelSoundModel),
                    (p, c) => c.ResolveNamed<IReelSoundModel>("FreeSpinsSounds")))
                .Keyed<ISlotActionProvider>(SpinType.Free);
            
            // This unnamed As registration is the default ISlotActionProvider<WinLineActionType>
            // and uses regular sounds. The next registration is only named and keyed, so it does
            // not replace this default.
            builder.RegisterType<Slot377RegularSpinNoWinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IReelSoundModel),
                    (p, c) => c.ResolveNamed<IReelSoundModel>("RegularSounds")))
                .InstancePerLifetimeScope();
            
            // This reuses the name RegularStopActionProvider, but Autofac scopes names per service
            // type, so this generic-interface entry does not collide with the stop providers
            // above.
            builder.RegisterType<Slot377RegularSpinNoWinLineActionProvider>()
                .Named<ISlotActionProvider<WinLineActionType>>("RegularStopActionProvider")
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IReelSoundModel),
                    (p, c) => c.ResolveNamed<IReelSoundModel>("FreeSpinsSounds")))
                .Keyed<ISlotActionProvider<WinLineActionType>>(SpinType.Free);
            
            
            // This is the same type as the regular start provider, kept apart only by its
            // StartFreeSpin name and free-spin sounds. Each named registration yields its own
            // instance per scope.
            builder.RegisterType<Slot377StartRegularSpinActionProvider>()
                .Named<ISlotActionProvider>("StartFreeSpin")
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IReelSoundModel),
                    (p, c) => c.ResolveNamed<IReelSoundModel>("FreeSpinsSounds")))
                .InstancePerLifetimeScope();
            
        }

        /// <summary>
        /// Leaf workers are registered by name, and composites are built in lambdas that resolve
        /// their children by name on first activation. Children are per scope, so a worker such as
        /// UpdateFooterWorker or FlyingIconsWorker that sits in several composites is one object
        /// across all of them within a scope, and any state it keeps is shared between those flows.
        /// </summary>
        protected virtual void RegisterWorkers(ContainerBuilder builder)
        {
            // The string key StartRegularSpin reaches the Named registration in
            // RegisterActionProviders, so the start worker gets the regular-sounds start provider.
            builder.RegisterType<SlotActionWorker>()
                .Named<IWorker>("SlotStart")
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(ISlotActionProvider),
                    (p, c) => c.ResolveKeyed<ISlotActionProvider>("StartRegularSpin")))
                .InstancePerLifetimeScope();

            // The stop worker gets the SpinType.Regular stop provider and so plays the regular
            // reel sounds.
            builder.RegisterType<Slot354SlotStopWorker>()
                .Named<IWorker>("SlotStop")
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(ISlotActionProvider),
                    (p, c) => c.ResolveKeyed<ISlotActionProvider>(SpinType.Regular)))
                .InstancePerLifetimeScope();
            
            // These are two separate registrations of the same type, each producing its own
            // per-scope instance. Resolving Slot355WinLinesWorker directly therefore does not
            // return the WinLinesAnimationWorker used inside the composites.
            builder.RegisterType<Slot355WinLinesWorker>()
                .Named<IWorker>("WinLinesAnimationWorker").InstancePerLifetimeScope();
            builder.RegisterType<Slot355WinLinesWorker>().InstancePerLifetimeScope();

            builder.RegisterType<Slot377UpdateFooterWorker>().Named<IWorker>("UpdateFooterWorker")
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot377CashIconsWorker>().Named<IWorker>("CashIconsWorker")
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot377FlyingIconsWorker>().Named<IWorker>("FlyingIconsWorker")
                .InstancePerLifetimeScope();
            // The idle worker from another game's namespace is exposed as ToIdleWorker and closes
            // both the end-of-pick-bonus and end-of-free-spins sequences.
            builder.RegisterType<FrenzyIdleWorker>().Named<IWorker>("ToIdleWorker")
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot377UpdateReelsWorker>()
                .Named<IWorker>("UpdateReelsWorker")
                .InstancePerLifetimeScope();
            
            // Footer update and flying icons are handed to the series composite in array order for
            // the immediate stop.
            builder.Register(c => new CompositeSeriesWorker(new[]
            {
                c.ResolveNamed<IWorker>("UpdateFooterWorker"),
                c.ResolveNamed<IWorker>("FlyingIconsWorker"),
            })).Named<IWorker>("ImmediatlyStopWorker")
                .InstancePerLifetimeScope();
            
            // The immediate-stop series is gated on the IsFreeSpinMode condition; this gated
            // worker, not the bare series, is what the Stop to ImmediatelyStop transition uses.
            builder.Register(c => new SingleConditionalWorker(
                    c.ResolveNamed<IWorker>("ImmediatlyStopWorker"),
                    c.Resolve<IConditionProvider>(),
                    "IsFreeSpinMode"))
                .Named<IWorker>("FsImmediatlyStopWorker")
                .InstancePerLifetimeScope();

            // The return to idle after a regular spin runs flying icons first, then win-line
            // animation and footer update inside a parallel composite.
            builder.Register(c => new CompositeSeriesWorker(new[]
            {
                c.ResolveNamed<IWorker>("FlyingIconsWorker"),
                new CompositeParallelWorker(new[]
                {
                    c.ResolveNamed<IWorker>("WinLinesAnimationWorker"),
                    c.ResolveNamed<IWorker>("UpdateFooterWorker")
                })
            })).Named<IWorker>("StopToIdleWorker")
                .InstancePerLifetimeScope();
            
            // because of the scatters we need to show win lines anim parallel with scatter
            builder.Register(c => new CompositeSeriesWorker(new IWorker[]
            {
                new SingleConditionalWorker(
                    c.ResolveNamed<IWorker>("ExtraWin"),
                    c.Resolve<IConditionProvider>(),
                    "IsExtraWin"),
                
                new CompositeParallelWorker(new[]
                {
                    c.ResolveNamed<IWorker>("WinLinesAnimationWorker"),
                    c.ResolveNamed<IWorker>("UpdateFooterWorker")
                })
            })).Named<IWorker>("FreeSpinStartWinLinesAnimationWorker")
                .InstancePerLifetimeScope();
            
            // All three MakeRequest to Stop transitions share this chain: reel stop, then cash
            // icons, then the extra free spin counter. ExtraFreeSpinCounterWorker is registered
            // further down, which works only because the lambda resolves it on activation.
            builder.Register(c => new CompositeSeriesWorker(new[]
            {
                c.ResolveNamed<IWorker>("SlotStop"),
                c.ResolveNamed<IWorker>("CashIconsWorker"),
                c.ResolveNamed<IWorker>("ExtraFreeSpinCounterWorker")
            })).Named<IWorker>("CompositeSlotStop")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot377ProgressionRestoreWorker>()
                .Named<IWorker>("ProgressionRestoreWorker")
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot377PlayPickBonusWorker>()
                .Named<IWorker>("PlayPickBonusGameWorker")
                .InstancePerLifetimeScope();

            // The end worker receives the jackpot anticipation controller registered under the
            // name Slot377MegaJackpot through a type-matched ResolvedParameter, the same way the
            // pick bonus processor does.
            builder.RegisterType<Slot377EndPickBonusWorker>()
                .Named<IWorker>("EndPickBonusWorker")
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(ISocialJackpotItemAnticipationController),
                    (p, c) => c.ResolveNamed<ISocialJackpotItemAnticipationController>("Slot377MegaJackpot")))
                .InstancePerLifetimeScope();
            
            // Ending the pick bonus runs the end worker, then ExtraWin only when IsBonusExtraWin
            // holds, then the idle worker.
            builder.Register(c => new CompositeSequenceWorker(new[]
            {
                c.ResolveNamed<IWorker>("EndPickBonusWorker"),
                
                new SingleConditionalWorker(
                    c.ResolveNamed<IWorker>("ExtraWin"),
                    c.Resolve<IConditionProvider>(),
                    "IsBonusExtraWin"),
                
                c.ResolveNamed<IWorker>("ToIdleWorker")
            })).Named<IWorker>("EndPickBonusCompositeWorker")
                .InstancePerLifetimeScope();
            
            // Entering the pick bonus from a spin refreshes the reels, runs the full stop-to-idle
            // chain, switches the footer to busy and then plays the bonus. FooterToBusySpinWorker
            // is resolved by type rather than by name, so it must be registered as itself.
            builder.Register(c => new CompositeSeriesWorker(new[]
            {
                c.ResolveNamed<IWorker>("UpdateReelsWorker"),
                c.ResolveNamed<IWorker>("StopToIdleWorker"),
                c.Resolve<FooterToBusySpinWorker>(),
                c.ResolveNamed<IWorker>("PlayPickBonusGameWorker")
            })).Named<IWorker>("PlayPickBonusCompositeGameWorker")
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot377BeginFreeSpinWorker>().Named<IWorker>("BeginFreeSpinsWorker")
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot377FreeSpinsEndWorker>().Named<IWorker>("FreeSpinsEndWorker")
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot377ExtraFreeSpinCounterWorker>().Named<IWorker>("ExtraFreeSpinCounterWorker")
                .InstancePerLifetimeScope();
            
            // The Scatter state chain is trigger popup, indicator, then the begin-free-spins
            // worker. The popup and indicator are reached only through their names, so renaming
            // either breaks this chain at activation.
            builder.Register(c => new CompositeSequenceWorker(new[]
            {
                c.ResolveNamed<IWorker>("Popup_TriggerFreeSpins_ShowPopup"),
                c.ResolveNamed<IWorker>("Indicator_Show"),
                c.ResolveNamed<IWorker>("BeginFreeSpinsWorker")
            })).Named<IWorker>("BeginFreeSpinsCompositeWorker")
                .InstancePerLifetimeScope();
            
            // Free spin recovery reuses the per-scope progression restore worker that the InitGame
            // to Idle transition also runs, then shows the indicator and updates the footer.
            builder.Register(c => new CompositeSequenceWorker(new[]
            {
                c.ResolveNamed<IWorker>("ProgressionRestoreWorker"),
                c.ResolveNamed<IWorker>("Indicator_Show"),
                c.ResolveNamed<IWorker>("UpdateFooterWorker")
            })).Named<IWorker>("FreeSpinRecoveryWorker")
                .InstancePerLifetimeScope();
            
            // Ending free spins runs the popup and the end worker, then ExtraWin only when
            // IsExtraWin holds, then idle. The same IsExtraWin gate also fronts the free spin
            // start win-lines composite.
            builder.Register(c => new CompositeSequenceWorker(new[]
            {
                c.ResolveNamed<IWorker>("Popup_EndFreeSpins_ShowPopup"),
                c.ResolveNamed<IWorker>("FreeSpinsEndWorker"),
                
                new SingleConditionalWorker(
                    c.ResolveNamed<IWorker>("ExtraWin"),
                    c.Resolve<IConditionProvider>(),
                    "IsExtraWin"),
                
                c.ResolveNamed<IWorker>("ToIdleWorker")
            })).Named<IWorker>("EndFreeSpinsCompositeWorker")
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Each WorkerTransitionController takes two parameters: the worker, matched by type
        /// IWorker, and a TransitionIndex built from a transition type plus its from and to state
        /// names. Each WorkerStateMachineController takes the worker and a single state name as a
        /// string. With many registrations for one service, a collection consumer gets them all,
        /// while a single resolve would get only the last one.
        /// </summary>
        private void RegisterTransitions(ContainerBuilder builder)
        {
            // Moving from Idle to MakeRequest starts a spin through the SlotStart worker.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IWorker),
                    (p, c) => c.ResolveNamed<IWorker>("SlotStart")))
                .WithParameter(new TypedParameter(
                    typeof(TransitionIndex),
                    TransitionIndex.FromType<IdleToMakeRequest>("Idle", "MakeRequest")))
                .InstancePerLifetimeScope();

            // The regular-spin, scatter and free-spin MakeRequest to Stop transitions differ only
            // by transition type and share one CompositeSlotStop instance per scope.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IWorker),
                    (p, c) => c.ResolveNamed<IWorker>("CompositeSlotStop")))
                .WithParameter(new TypedParameter(
                    typeof(TransitionIndex),
                    TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IWorker),
                    (p, c) => c.ResolveNamed<IWorker>("CompositeSlotStop")))
                .WithParameter(new TypedParameter(
                    typeof(TransitionIndex),
                    TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IWorker),
                    (p, c) => c.ResolveNamed<IWorker>("StopToIdleWorker")))
                .WithParameter(new TypedParameter(
                    typeof(TransitionIndex),
                    TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("RegularSpin", "Idle")))
                .InstancePerLifetimeScope();
            
            // Stop to Scatter runs the free spin start win-lines composite. The Scatter state
            // controller registered further down runs the begin-free-spins chain.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IWorker),
                    (p, c) => c.ResolveNamed<IWorker>("FreeSpinStartWinLinesAnimationWorker")))
                .WithParameter(new TypedParameter(
                    typeof(TransitionIndex),
                    TransitionIndex.FromType<StopToScatter<SpinResponse>>("Stop", "Scatter")))
                .InstancePerLifetimeScope();

            // InitGame to Idle runs the progression restore worker.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IWorker),
                    (p, c) => c.ResolveNamed<IWorker>("ProgressionRestoreWorker")))
                .WithParameter(new TypedParameter(
                    typeof(TransitionIndex),
                    TransitionIndex.FromType<InitToIdle<SpinResponse>>("InitGame", "Idle")))
                .InstancePerLifetimeScope();

            // The pickBonusPlay state runs the full composite. pickBonusRestore, registered next,
            // runs only the bare bonus worker and skips the reel refresh, stop-to-idle and footer
            // steps.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IWorker),
                    (p, c) => c.ResolveNamed<IWorker>("PlayPickBonusCompositeGameWorker")))
                .WithParameter(new TypedParameter(
                    typeof(string),
                    "pickBonusPlay"))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IWorker),
                    (p, c) => c.ResolveNamed<IWorker>("PlayPickBonusGameWorker")))
                .WithParameter(new TypedParameter(
                    typeof(string),
                    "pickBonusRestore"))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IWorker),
                    (p, c) => c.ResolveNamed<IWorker>("EndPickBonusCompositeWorker")))
                .WithParameter(new TypedParameter(
                    typeof(string),
                    "pickBonusEnd"))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IWorker),
                    (p, c) => c.ResolveNamed<IWorker>("EndFreeSpinsCompositeWorker")))
                .WithParameter(new TypedParameter(
                    typeof(string),
                    "EndOfFreeSpins"))
                .InstancePerLifetimeScope();
            
            // The same Indicator_Show instance runs inside this Scatter state chain and again in
            // the Scatter to FreeSpin and InitGame to Scatter transitions below.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IWorker),
                    (p, c) => c.ResolveNamed<IWorker>("BeginFreeSpinsCompositeWorker")))
                .WithParameter(new TypedParameter(
                    typeof(string),
                    "Scatter"))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IWorker),
                    (p, c) => c.ResolveNamed<IWorker>("CompositeSlotStop")))
                .WithParameter(new TypedParameter(
                    typeof(TransitionIndex),
                    TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
            
            // Stop to ImmediatelyStop uses the gated worker, so running the immediate-stop series
            // depends on the IsFreeSpinMode condition.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IWorker),
                    (p, c) => c.ResolveNamed<IWorker>("FsImmediatlyStopWorker")))
                .WithParameter(new TypedParameter(
                    typeof(TransitionIndex),
                    TransitionIndex.FromType<StopToImmediatelyStop<SpinResponse>>("Stop", "ImmediatelyStop")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IWorker),
                    (p, c) => c.ResolveNamed<IWorker>("FreeSpinRecoveryWorker")))
                .WithParameter(new TypedParameter(
                    typeof(string),
                    "FreeSpinRecovery"))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IWorker),
                    (p, c) => c.ResolveNamed<IWorker>("Indicator_Show")))
                .WithParameter(new TypedParameter(
                    typeof(TransitionIndex),
                    TransitionIndex.FromType<ScatterToFreeSpin<SpinResponse>>("Scatter", "FreeSpin")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IWorker),
                    (p, c) => c.ResolveNamed<IWorker>("Indicator_Show")))
                .WithParameter(new TypedParameter(
                    typeof(TransitionIndex),
                    TransitionIndex.FromType<InitToScatter<SpinResponse>>("InitGame", "Scatter")))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// The footer, its total-win animation and an event sender taken from another game supply
        /// the FooterComponent and FooterEventSenderComponent services for this scope.
        /// </summary>
        protected virtual void RegisterFooter(ContainerBuilder builder)
        {
            builder.RegisterType<Slot377TotalWinAnimationComponent>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot377FooterWithGameStateMachineWithText<Slot377Footer>>()
                .As<FooterComponent>().InstancePerLifetimeScope();
        
            builder.RegisterType<Slot361FooterEventSenderComponent>().As<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// The draw-order component reads the priority icon ids from the icon config when it is
        /// activated, once per scope.
        /// </summary>
        private void RegisterIconOrdering(ContainerBuilder builder)
        {
            builder.Register(c => new MultiEngineIconsDrawOrderComponent(
                c.Resolve<Slot377IconsConfig>().PriorityIconIds
            )).InstancePerLifetimeScope();
        }

        /// <summary>
        /// Anticipation uses a one-per-reel calculator. The controller and the reel anticipator
        /// factory both receive the scatter icon list for their IList&lt;int&gt; parameter; the
        /// match is by type, so every IList&lt;int&gt; parameter either constructor has gets that
        /// same list.
        /// </summary>
        private void RegisterAnticipation(ContainerBuilder builder)
        {
            builder.RegisterType<AnticipationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<AnticipationProvider>()
                .As<IAnticipationProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<OnePerReelCalculator>()
                .As<IAnticipatorCalculator>()
                .InstancePerLifetimeScope();
            builder.RegisterType<AnticipationController>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IList<int>),
                    (p, c) => c.Resolve<Slot377IconsConfig>().ScatterIcons
                ))
                .As<IAnticipationController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot354AnticipatorFactory>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IList<int>),
                    (p, c) => c.Resolve<Slot377IconsConfig>().ScatterIcons
                ))
                .As<IReelAnticipatorFactory>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// The sound component receives three fixed sound names and the slot state listener, and
        /// serves as the AutoSpinsFreeSpinsSoundComponent service.
        /// </summary>
        private void RegisterSounds(ContainerBuilder builder)
        {
            builder.Register(c => new Slot377AutoSpinsFreeSpinsSoundComponent(
                    c.Resolve<SlotStateListenerComponent>(),
                    "reels_spin_2",
                    "reels_spin_1",
                    "respin_background"))
                .As<AutoSpinsFreeSpinsSoundComponent>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// RegisterDecorator wraps every ISpinRequestor&lt;SpinResponse&gt; the container resolves
        /// in the multi-engine decorator, so callers talk to the decorator, which holds the inner
        /// requestor.
        /// </summary>
        private void RegisterDecorators(ContainerBuilder builder)
        {
            builder.RegisterDecorator<Slot377MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
        }

        /// <summary>
        /// Scatter, regular, wild, mystery and cash icon ids are combined for the landed icon
        /// component. Union drops repeats and keeps first occurrences, so scatter ids {5} and
        /// regular ids {1, 5} give {5, 1}.
        /// </summary>
        private void RegisterLandingAnimators(ContainerBuilder builder)
        {
            builder.Register(c =>
            {
                return new LandedIconComponent(c.Resolve<Slot377IconsConfig>().ScatterIcons.Union(
                            c.Resolve<Slot377IconsConfig>().RegularIcons)
                        .Union(c.Resolve<Slot377IconsConfig>().WildIcons).Union(c.Resolve<Slot377IconsConfig>().MysteryIcons)
                        .Union(c.Resolve<Slot377IconsConfig>().CashIconIds)
                        .ToList(),
                    "anim",
                    new[] {"anticipation", "transition"});
            }).InstancePerLifetimeScope();

            // Both parametric landing animators below register as ILandingAnimator, one for
            // scatter ids and one for cash plus mystery ids. A collection resolve gets both, while
            // a single resolve gets the cash and mystery one registered last.
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                new List<int> {0},
                true, 3, new[] {0, 1, 1, 1, 0}
                , c.Resolve<Slot377IconsConfig>().ScatterIcons.ToArray()
            )).As<ILandingAnimator>().InstancePerLifetimeScope();
            
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                new List<int> {0},
                true, 1, new[] {3, 3, 3, 3, 3}
                , c.Resolve<Slot377IconsConfig>().CashIconIds.Union(c.Resolve<Slot377IconsConfig>().MysteryIcons)
                    .ToArray()
            )).As<ILandingAnimator>().InstancePerLifetimeScope();       
            
            builder.RegisterType<Slot367CompositeLandingAnimatorComponentWithoutDelay>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// The main config is loaded by the config manager for the current slot id once per scope.
        /// Every section below is read from that same object, so all sections within a scope come
        /// from one load.
        /// </summary>
        private void RegisterConfiguration(ContainerBuilder builder)
        {
            builder.RegisterType<Slot377ParamsConfig>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<ISlotConfigManager>()
                    .LoadCustomConfig<Slot377MainConfig>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();
            // OnActivated calls PostConstruction on each new params instance after Autofac
            // activates it; with per-scope lifetime that is once per scope.
            builder.RegisterType<Slot377SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope()
                .OnActivated(h => h.Instance.PostConstruction());
            builder.Register(c => c.Resolve<Slot377MainConfig>().Icons)
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot377MainConfig>().AnticipationConfig)
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot377MainConfig>().AnticipationConfig.AnticipationCalculatorConfig)
                .InstancePerLifetimeScope();
            // The anticipation configuration section is served as IAnticipationConfig, while the
            // anticipation config and calculator config sections are served under their own types.
            builder.Register(c => c.Resolve<Slot377MainConfig>().AnticipationConfig.AnticipationConfiguration)
                .As<IAnticipationConfig>()
                .InstancePerLifetimeScope();
            // The fake reels config is reachable through IRespinsFakeReelsConfig and its own type,
            // and both return the same object within a scope.
            builder.Register(c => c.Resolve<Slot377MainConfig>().RespinsFakeReelsConfig).As<IRespinsFakeReelsConfig>()
                .AsSelf()
                .InstancePerLifetimeScope();
            
            builder.Register(c => c.Resolve<Slot377MainConfig>().JackpotConfig)
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot377PrecogConfig>()
                .As<ISlot377PrecogConfig>()
                .InstancePerLifetimeScope();

        }

        /// <summary>
        /// IMultiReelEngine is exposed as IUpdatable as a single instance, so it is resolved once
        /// from the root and that one object serves every scope. The reel engine components below
        /// stay per scope.
        /// </summary>
        private void RegisterReelEngine(ContainerBuilder builder)
        {
            builder.Register(c => c.Resolve<IMultiReelEngine>()).As<IUpdatable>().SingleInstance();
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
            // This component serves the ReelEngineComponentBase service and is built with a fixed
            // boolean argument.
            builder.Register(c => new MultiEngineReelEngineComponent(true)).As<ReelEngineComponentBase>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Route and response providers are registered on their concrete types, and the remaining
        /// providers by interface, all per scope. The request DTO configuration is the exception,
        /// with one instance for the whole container.
        /// </summary>
        private void RegisterProviders(ContainerBuilder builder)
        {
            builder.RegisterType<Slot377MaasProviderRegistrar>().As<IProviderRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377MaasRequestDtoConfiguration>()
                .As<IMaasRequestDtoConfiguration>()
                .SingleInstance();
            builder.RegisterType<Slot377StartGameRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377StartGameResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377MaasSpinResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377MaasSpinRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377MaasFreeSpinRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377MaasPickBonusRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377MysteryIconProvider>().As<ISlot377MysteryIconProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377MaasProgressProvider>().As<ISlot377MaasProgressProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377PickBonusConverter>().As<ISlot377PickBonusConverter>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377UserCurrentPickProvider>().As<ISlot377UserCurrentPickProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377ProgressStateProvider>().As<ISlot377ProgressStateProvider>().InstancePerLifetimeScope();
        }

        protected virtual void RegisterCashIcons(ContainerBuilder builder)
        {
            builder.RegisterType<Slot377FlyingCashIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377CashIconsRevealController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377CashIconComponent>().InstancePerLifetimeScope();
            // The game's cash icon controller serves ICashIconsController<CashIconItem>; the
            // sticky icon and icon movement controllers come from shared namespaces.
            builder.RegisterType<Slot377CashIconController>().As<ICashIconsController<CashIconItem>>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot377MaasPayTableProvider>().As<ISlot377MaasPayTableProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot377SpinReelStateController>().InstancePerLifetimeScope();
            builder.RegisterType<StickyIconController>()
                .As<IStickyIconController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot377CashIconsProcessor>().InstancePerLifetimeScope();
            // TypedParameter matches by type, so every string constructor parameter receives
            // sticky_holder and every int parameter receives -1.
            builder.RegisterType<ReelsAreaIconMovementController>()
                .WithParameter(new TypedParameter(typeof(string), "sticky_holder"))
                .WithParameter(new TypedParameter(typeof(int), -1))
                .As<IIconMovementController>()
                .InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// The pick bonus UI controller, processor and end flow are per scope. The processor
        /// receives the Slot377MegaJackpot named controller just as EndPickBonusWorker does.
        /// </summary>
        private void RegisterPickBonus(ContainerBuilder builder)
        {
            builder.RegisterType<Slot377BeginPickBonusGameUiController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377PickBonusGameProcessor>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(ISocialJackpotItemAnticipationController),
                    (p, c) => c.ResolveNamed<ISocialJackpotItemAnticipationController>("Slot377MegaJackpot")))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot377EndBonusFlowController>().InstancePerLifetimeScope();
        }
    }
}
