/*
 * Sets up the Autofac container for one slot game by layering its own registrations on top of a
 * shared multi-engine base module and several feature submodules. Configuration is loaded once per
 * lifetime scope from the slot's main config, and smaller config objects are taken from that same
 * instance. Those objects then feed anticipation, landing animation, icon ordering and reel engine
 * registrations. Workers are registered under string names from the nested Workers class and
 * combined into sequences. Each state-machine transition is registered as a
 * WorkerTransitionController that gets one named worker and a TransitionIndex built from a
 * transition type and its from and to state names.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Maas.Common;
using TelmeRia.Shared.Maas.Modules;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Data;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Module;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.Common.Environment;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine.Maas;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.Footer.Worker;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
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
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot277.StartPopup;
using TelmeRia.Slot.Slot.Slot336.Features.Progression.Workers;
using TelmeRia.Slot.Slot.Slot355.ActionProviders;
using TelmeRia.Slot.Slot.Slot355.Animations.Workers;
using TelmeRia.Slot.Slot.Slot355.Anticipation;
using TelmeRia.Slot.Slot.Slot355.Api.ApiService;
using TelmeRia.Slot.Slot.Slot355.Conditions;
using TelmeRia.Slot.Slot.Slot355.Configs;
using TelmeRia.Slot.Slot.Slot355.Features;
using TelmeRia.Slot.Slot.Slot355.Features.Background;
using TelmeRia.Slot.Slot.Slot355.Features.Comparer;
using TelmeRia.Slot.Slot.Slot355.Features.FreeSpins;
using TelmeRia.Slot.Slot.Slot355.Features.ReelEngine;
using TelmeRia.Slot.Slot.Slot355.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot355.Providers.Progressions;
using TelmeRia.Slot.Slot.Slot355.Providers.Replacements;
using TelmeRia.Slot.Slot.Slot355.Providers.Spin;
using TelmeRia.Slot.Slot.Slot355.Providers.PowerPlay;
using TelmeRia.Slot.Slot.Slot355.Providers.Sticky;
using TelmeRia.Slot.Slot.Slot355.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot355.Providers;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot237;

namespace TelmeRia.Slot.Slot.Slot355.Module
{
    /// <summary>
    /// Autofac module for this slot. Nearly every service is registered per lifetime scope, so all
    /// consumers inside one scope share one instance of each. Only the IUpdatable wrapper and the
    /// request DTO configuration are single instances for the whole container.
    /// </summary>
    public class Slot355MaasBuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Registers everything on the given builder. The private Register* helpers only add
        /// registrations and resolve nothing, so every Resolve inside a lambda runs later, when the
        /// service is first requested from a scope.
        /// </summary>
        protected override void Load(ContainerBuilder builder) 
        {
            // The base module registers first. Any service it also registers is then overridden by
            // the registrations below, because Autofac resolves a single service to its last
            // registration.
            base.Load(builder);
            // Adds the start-slot popup module, configured with the Canvas closing structure type.
            builder.RegisterModule(new DynamicCloseStartSlotPopupModule(StartSlotClosingStructureType.Canvas));
            // The start-slot popup validator is the Slot277 implementation. It is used here as the
            // IStartSlotPopupValidator for this slot.
            builder.RegisterType<Slot277StartSlotPopupValidator>()
                .As<IStartSlotPopupValidator>()
                .InstancePerLifetimeScope();
            builder.RegisterModule<MaasCommonSlotBuilderModule>();
            builder.RegisterModule<TelmeRia.Slot.Slot.Slot355.Module.Slot355MaasModule>();
            builder.RegisterModule<PaytableModule>();
            // ExternallyOwned tells Autofac not to dispose this controller when the scope ends, so
            // whoever resolves it owns its disposal. No lifetime is set, so each resolve of
            // PaytablePopupController creates a new instance.
            builder.RegisterType<DynamicPaytablePopupWithCloseSoundController<DynamicPaytablePopupWithArrowSounds>>()
                .As<PaytablePopupController>()
                .ExternallyOwned();
            
            // Built by hand because the constructor also needs the string key "welcom_sound"
            // alongside the two resolved services. The key is used exactly as written.
            builder.Register(c =>
            {
                return new ConditionalWelcomeSoundComponent(c.Resolve<IConditionProvider>(), c.Resolve<ISlotSceneProvider>(), "welcom_sound");
            }).InstancePerLifetimeScope();
            builder.RegisterType<Slot355BackgroundController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot355IconsHolderPositionProvider>().InstancePerLifetimeScope();
            
            // Feature submodules add the state machine, free spins, progressive, sticky icon and
            // fake reel registrations to the same builder.
            builder.RegisterModule<Slot355StateMachineModule>();
            builder.RegisterModule<Slot355FreeSpinsModule>();
            builder.RegisterModule<Slot355ProgressiveModule>();
            builder.RegisterModule<Slot355StickyIconsModule>();
            builder.RegisterModule<Slot355FakeReelsModule>();
            
            builder.RegisterType<JackpotTooltipComponent>()
                .InstancePerLifetimeScope();
            
            // Each call below only adds registrations. Their order still matters where one service
            // is registered more than once. Autofac returns a collection in registration order,
            // and it resolves a single service to the last registration.
            RegisterConfiguration(builder);
            RegisterProviders(builder);
            RegisterReelEngine(builder);
            RegisterLandingAnimators(builder);
            RegisterDecorators(builder);
            
            // RegisterAnticipation resolves Slot355IconsConfig lazily, and RegisterConfiguration
            // is what provides it. A resolve fails if that config registration is missing,
            // whatever order the calls are in.
            RegisterAnticipation(builder);
            
            RegisterIconOrdering(builder);
            RegisterFooter(builder);
            // RegisterWorkers comes before RegisterTransitions. In any resolved collection of
            // ITransitionController, the InitGame controllers registered there therefore come
            // ahead of the spin-cycle controllers.
            RegisterWorkers(builder);
            RegisterTransitions(builder);
            RegisterActionProviders(builder);
            RegisterSounds(builder);
            
            builder.RegisterType<RunnerComponentsLauncherComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<UpdateComponent>().InstancePerLifetimeScope();
            
            // Anything that depends on SlotCenteringComponent receives the layout subtype.
            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();
            
            // Consumers asking for DefaultIconModelComponent get this multi-engine subtype
            // instead.
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AfterStopDelayComponent>().InstancePerLifetimeScope();
            
            builder.Register(c =>
            {
                // The four string arguments are passed as they stand to the background component
                // and are not interpreted here.
                return new CustomBackgroundComponent("bg", "default", "fs", "respin");
            }).InstancePerLifetimeScope();
            
            builder.RegisterType<LevelExperienceComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponentNew>().InstancePerLifetimeScope();
            // This is the IConditionRegistrar for the scope.
            builder.RegisterType<Slot355ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<Slot355ReelEngineHelper>().InstancePerLifetimeScope();
            builder.RegisterType<Slot355ViewReelsUpdater>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the named workers, the composite sequences built from them, and the
        /// InitGame-side transition controllers and end-of-free-spins state controller. Names
        /// resolved inside the lambdas are looked up only when the composite is built, so
        /// registration order in this method does not matter. A missing name throws at resolve
        /// time.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            // Registered as itself only, so it is injected wherever the concrete type is
            // requested.
            builder.RegisterType<Slot355FreeSpinsStandardTransitionController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot355FreeSpinsAnimationTransitionWorker>()
                .Named<IWorker>(Workers.AnimationTransitionToFreeSpinsWorker).InstancePerLifetimeScope();
            // The progression restore and update workers are Slot336 types reused under this
            // module's names. Both are per-scope, so every composite and controller in a scope
            // that resolves one of these names shares the same instance.
            builder.RegisterType<Slot336MaasRestoreProgressionWorker>()
                .Named<IWorker>(Workers.ProgressionRestoreWorker).InstancePerLifetimeScope();
            builder.RegisterType<Slot336MaasUpdateProgressionWorker>()
                .Named<IWorker>(Workers.ProgressionUpdateWorker).InstancePerLifetimeScope();
            // Worker passed to the RegularSpin to Idle transition. In this order it holds the
            // progression update, the footer switch to idle, then the win-lines animation.
            builder.Register(c => new CompositeSequenceWorker(
                c.ResolveNamed<IWorker>(Workers.ProgressionUpdateWorker),
                c.Resolve<FooterToIdleSpinWorker>(),
                c.ResolveNamed<IWorker>(Workers.WinLinesAnimationWorker)
            )).Named<IWorker>(Workers.PostSlotStopWorker).InstancePerLifetimeScope();

            // Worker passed to both Stop to FreeSpin and Stop to EndOfFreeSpins. It keeps the
            // progression update first and the win-lines animation last, like the regular version,
            // but puts the free-spins worker where the footer-to-idle step was.
            builder.Register(c => new CompositeSequenceWorker(
                c.ResolveNamed<IWorker>(Workers.ProgressionUpdateWorker),
                c.ResolveNamed<IWorker>(Workers.FreeSpinsWorker),
                c.ResolveNamed<IWorker>(Workers.WinLinesAnimationWorker)
            )).Named<IWorker>(Workers.PostSlotStopFsWorker).InstancePerLifetimeScope();
            // Worker passed to the Stop to Scatter transition. The progression update is wrapped
            // in a SingleConditionalWorker that is given the condition provider and the condition
            // key "HasExplosions". "Indicator_Show" is not among the Workers names, so an IWorker
            // with that name must exist in the container or building this composite throws.
            builder.Register(c => new CompositeSequenceWorker(
                c.Resolve<FooterToBusySpinWorker>(),
                new SingleConditionalWorker(
                    c.ResolveNamed<IWorker>(Workers.ProgressionUpdateWorker),
                    c.Resolve<IConditionProvider>(),
                    "HasExplosions"),
                c.ResolveNamed<IWorker>(Workers.AnimationTransitionToFreeSpinsWorker),
                c.ResolveNamed<IWorker>("Indicator_Show"),
                c.ResolveNamed<IWorker>(Workers.FreeSpinsStartWorker),
                c.ResolveNamed<IWorker>(Workers.ProgressionRestoreWorker)
            )).Named<IWorker>(Workers.TransitionToFreeSpinsCompositeWorker).InstancePerLifetimeScope();
            
            // Controller for InitGame to Idle. The ResolvedParameter predicate matches any
            // constructor parameter of type IWorker and supplies the progression restore worker.
            // The TypedParameter supplies the TransitionIndex for that state pair.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter((parameterInfo, context)  =>  parameterInfo.ParameterType == typeof(IWorker),
                    (parameterInfo, context) => context.ResolveNamed<IWorker>(Workers.ProgressionRestoreWorker)))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<InitToIdle<SpinResponse>>("InitGame", "Idle")))
                .InstancePerLifetimeScope();

            // SlotActionWorker is registered twice under different names. The two registrations
            // differ only in the ISlotActionProvider they are given. In Autofac, Named is a string
            // key, so ResolveKeyed with the ActionProviders constant finds the provider registered
            // with Named in RegisterActionProviders.
            builder.RegisterType<SlotActionWorker>()
                .Named<IWorker>(Workers.SlotStartWorker)
                .WithParameter(new ResolvedParameter((parameterInfo, context) =>
                    {
                        return parameterInfo.ParameterType == typeof(ISlotActionProvider);
                    },
                    (parameterInfo, context) => context.ResolveKeyed<ISlotActionProvider>(ActionProviders.RegularSlotStartActionProvider)))
                .InstancePerLifetimeScope();
            
            // Stop-side registration, given the regular slot stop provider. It is resolved by the
            // three MakeRequest to Stop transitions.
            builder.RegisterType<SlotActionWorker>()
                .Named<IWorker>(Workers.SlotStopWorker)
                .WithParameter(new ResolvedParameter((parameterInfo, context) =>
                    {
                        return parameterInfo.ParameterType == typeof(ISlotActionProvider);
                    },
                    (parameterInfo, context) => context.ResolveKeyed<ISlotActionProvider>(ActionProviders.RegularSlotStopActionProvider)))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot355WinLinesWorker>()
                .Named<IWorker>(Workers.WinLinesAnimationWorker)
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot355FreeSpinsStartWorker>()
                .Named<IWorker>(Workers.FreeSpinsStartWorker)
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot355FreeSpinsWorker>()
                .Named<IWorker>(Workers.FreeSpinsWorker)
                .InstancePerLifetimeScope();
            
            // The recovery worker is registered here and used only through the recovery composite
            // below.
            builder.RegisterType<Slot355FreeSpinsRecoveryWorker>()
                .Named<IWorker>(Workers.FreeSpinsRecoveryWorker)
                .InstancePerLifetimeScope();
            
            // Composite for resuming free spins on game start. In this order it holds the footer
            // switch to busy, the worker named "Indicator_Restore", the progression restore, then
            // the free-spins recovery worker. "Indicator_Restore" must be registered somewhere in
            // the container or resolving this composite throws.
            builder.Register(c => new CompositeSequenceWorker(
                c.Resolve<FooterToBusySpinWorker>(),
                c.ResolveNamed<IWorker>("Indicator_Restore"),
                c.ResolveNamed<IWorker>(Workers.ProgressionRestoreWorker),
                c.ResolveNamed<IWorker>(Workers.FreeSpinsRecoveryWorker)
            )).Named<IWorker>(Workers.FreeSpinsRecoveryCompositeWorker).InstancePerLifetimeScope();

            // Controller for InitGame to FreeSpinRecovery, which runs the recovery composite.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter((parameterInfo, context) =>
                    {
                        return parameterInfo.ParameterType == typeof(IWorker);
                    },
                    (parameterInfo, context) => context.ResolveNamed<IWorker>(Workers.FreeSpinsRecoveryCompositeWorker)))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>("InitGame", "FreeSpinRecovery")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot355FreeSpinsEndWorker>()
                .Named<IWorker>(Workers.FreeSpinsEndWorker)
                .InstancePerLifetimeScope();
            
            // A state controller rather than a transition controller. It is given the free-spins
            // end worker and the state name "EndOfFreeSpins". That name matches the target state
            // of the StopToEndFreeSpin transition, so the two must change together.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(new ResolvedParameter((parameterInfo, context) =>
                    {
                        return parameterInfo.ParameterType == typeof(IWorker);
                    },
                    (parameterInfo, context) => context.ResolveNamed<IWorker>(Workers.FreeSpinsEndWorker)))
                .WithParameter(new TypedParameter(typeof(string), "EndOfFreeSpins"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Keys shared by the action provider registrations and the ResolveKeyed calls in
        /// RegisterWorkers. Changing a value on one side only breaks resolution.
        /// </summary>
        private class ActionProviders
        {
            public const string RegularSlotStopActionProvider = "RegularSlotStopActionProvider";
            public const string RegularSlotStartActionProvider = "RegularSlotStartActionProvider";
        }

        /// <summary>
        /// Registers one WorkerTransitionController per transition. Each gets one named worker and
        /// a TransitionIndex made from the transition type and the from and to state names. Autofac
        /// keeps every registration, so resolving IEnumerable&lt;ITransitionController&gt; gives
        /// all of them, while resolving a single ITransitionController would give only the last.
        /// </summary>
        private void RegisterTransitions(ContainerBuilder builder)
        {
            // Idle to MakeRequest runs the start worker. FreeSpin to MakeRequest below reuses the
            // same worker.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter((parameterInfo, context)  =>  parameterInfo.ParameterType == typeof(IWorker),
                    (parameterInfo, context) => context.ResolveNamed<IWorker>(Workers.SlotStartWorker)))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<IdleToMakeRequest>("Idle", "MakeRequest")))
                .InstancePerLifetimeScope();
            
            // MakeRequest to Stop appears three times, with regular, scatter and free-spin
            // transition types. They share the same state pair and all run the stop worker, so
            // only the transition type in the TransitionIndex tells them apart.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter((parameterInfo, context)  =>  parameterInfo.ParameterType == typeof(IWorker),
                    (parameterInfo, context) => context.ResolveNamed<IWorker>(Workers.SlotStopWorker)))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter((parameterInfo, context)  =>  parameterInfo.ParameterType == typeof(IWorker),
                    (parameterInfo, context) => context.ResolveNamed<IWorker>(Workers.SlotStopWorker)))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
            
            // Ending a regular spin returns to Idle through the post-stop sequence with the footer
            // switch to idle.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter((parameterInfo, context)  =>  parameterInfo.ParameterType == typeof(IWorker),
                    (parameterInfo, context) => context.ResolveNamed<IWorker>(Workers.PostSlotStopWorker)))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("RegularSpin", "Idle")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter((parameterInfo, context)  =>  parameterInfo.ParameterType == typeof(IWorker),
                    (parameterInfo, context) => context.ResolveNamed<IWorker>(Workers.SlotStartWorker)))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<FreeSpinToMakeRequest>("FreeSpin", "MakeRequest")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter((parameterInfo, context)  =>  parameterInfo.ParameterType == typeof(IWorker),
                    (parameterInfo, context) => context.ResolveNamed<IWorker>(Workers.SlotStopWorker)))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
            
            // Stop to FreeSpin and Stop to EndOfFreeSpins both use the free-spins post-stop
            // sequence.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter((parameterInfo, context)  =>  parameterInfo.ParameterType == typeof(IWorker),
                    (parameterInfo, context) => context.ResolveNamed<IWorker>(Workers.PostSlotStopFsWorker)))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter((parameterInfo, context)  =>  parameterInfo.ParameterType == typeof(IWorker),
                    (parameterInfo, context) => context.ResolveNamed<IWorker>(Workers.PostSlotStopFsWorker)))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<StopToEndFreeSpin<SpinResponse>>("Stop", "EndOfFreeSpins")))
                .InstancePerLifetimeScope();
            
            // Stop to Scatter enters free spins through the composite transition worker.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(new ResolvedParameter((parameterInfo, context)  =>  parameterInfo.ParameterType == typeof(IWorker),
                    (parameterInfo, context) => context.ResolveNamed<IWorker>(Workers.TransitionToFreeSpinsCompositeWorker)))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<StopToScatter<SpinResponse>>("Stop", "Scatter")))
                .InstancePerLifetimeScope();
        }

        private void RegisterFooter(ContainerBuilder builder)
        {
            // Slot-specific footer types replace the base types, so consumers of FooterComponent
            // and FooterEventSenderComponent get these.
            builder.RegisterType<Slot355FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot355FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Takes no arguments and sets no state; all configuration happens in Load.
        /// </summary>
        public Slot355MaasBuilderModule()
        {
        }

        private void RegisterIconOrdering(ContainerBuilder builder)
        {
            // The icons config is resolved when the component is first requested in a scope. Its
            // PriorityIconIds are passed in as they stand.
            builder.Register(c =>
            {
                var config = c.Resolve<Slot355IconsConfig>();
                return new Slot355MultiEngineScatterDrawOrderComponent(config.PriorityIconIds);
            }).InstancePerLifetimeScope();
        }

        private void RegisterAnticipation(ContainerBuilder builder)
        {
            builder.RegisterType<AnticipationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnticipationProvider>()
                .As<IAnticipationProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot355ContinuousCalculator>()
                .As<IAnticipatorCalculator>().InstancePerLifetimeScope();

            // The predicate matches every int constructor parameter. If the holder's constructor
            // had more than one int, each would receive AnticipationReelStart.
            builder.RegisterType<Slot355AnticipatorHolder>()
                .WithParameter(new ResolvedParameter((p, c) => p.ParameterType == typeof(int),
                    (p, c) => c.Resolve<Slot355AnticipationConfig>().AnticipationReelStart))
                .InstancePerLifetimeScope();

            // Any IList<int> constructor parameter gets the config's FreeSpinIcons list. The
            // anticipator factory below is given the same list, so both see one set of free-spin
            // icon ids.
            builder.RegisterType<AnticipationController>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IList<int>),
                    (p, c) => c.Resolve<Slot355IconsConfig>().FreeSpinIcons))
                .As<IAnticipationController>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot355AnticipatorFactory>()
                .WithParameter(new ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IList<int>),
                    (p, c) => c.Resolve<Slot355IconsConfig>().FreeSpinIcons))
                .As<IReelAnticipatorFactory>()
                .InstancePerLifetimeScope();
        }

        private void RegisterActionProviders(ContainerBuilder builder)
        {
            // Both regular providers and the win-line provider receive the IReelSoundModel named
            // "RegularSounds", which must be registered in the container.
            builder.RegisterType<Slot355RegularSlotStartActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.RegularSlotStartActionProvider)
                .WithParameter(new ResolvedParameter((pi, ctx) => pi.ParameterType == typeof(IReelSoundModel), (pi, ctx) => ctx.ResolveNamed<IReelSoundModel>("RegularSounds")))
                .InstancePerLifetimeScope();

            // Registered under the string key and also under SpinType.Regular, so it can be
            // resolved with either key. No lifetime is set, so Autofac creates a new instance on
            // each resolve.
            builder.RegisterType<Slot355RegularSlotStopActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.RegularSlotStopActionProvider)
                .WithParameter(new ResolvedParameter((pi, ctx) => pi.ParameterType == typeof(IReelSoundModel),
                    (pi, ctx) => ctx.ResolveNamed<IReelSoundModel>("RegularSounds")))
                .Keyed<ISlotActionProvider>(SpinType.Regular);

            // Registered as the generic provider for WinLineActionType.
            builder.RegisterType<Slot355RegularWinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(new ResolvedParameter((pi, ctx) => pi.ParameterType == typeof(IReelSoundModel), (pi, ctx) => ctx.ResolveNamed<IReelSoundModel>("RegularSounds")))
                .InstancePerLifetimeScope();
        }

        private void RegisterSounds(ContainerBuilder builder)
        {
            // Consumers of RandomSlotSoundsComponent get the MAAS subtype.
            builder.RegisterType<MaasRandomSlotSoundsComponent>()
                .As<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();
        }

        private void RegisterDecorators(ContainerBuilder builder)
        {
            // The plain requestor is registered as itself only, so the only
            // ISpinRequestor<SpinResponse> in this module is the decorator below that wraps it.
            builder.RegisterType<MaasSpinRequestor>().InstancePerLifetimeScope(); 
            builder.Register(c =>
            {
                // The decorator receives the inner requestor, the multi-engine services, the spin
                // response provider and the AnimEngineIndex read from the params config at
                // construction time.
                return new MultiEngineDecoratorSpinRequestor(
                    c.Resolve<MaasSpinRequestor>(),
                    c.Resolve<IMultiEngineResponseHolder>(),
                    c.Resolve<IMultiEngineReelMapping>(),
                    c.Resolve<IMultiReelEngine>(),
                    c.Resolve<IMultiEngineSlotParams>(),
                    c.Resolve<IResponseProvider<SpinResponse>>(),
                    c.Resolve<ISlot355ParamsConfig>().AnimEngineIndex
                );
            }).As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();
        }

        private void RegisterLandingAnimators(ContainerBuilder builder)
        {
            builder.Register(c =>
            {
                // Builds the icon priority list. Union drops duplicates and keeps the first
                // position of each id, so free-spin icons come first, then regular, then wild. For
                // example, free-spin [10, 11], regular [1, 10] and wild [20] give [10, 11, 1, 20].
                // Starting from an empty list adds nothing to the result.
                var iconsConfig = c.Resolve<Slot355IconsConfig>();

                var prioritized = new List<int>();
                prioritized = prioritized
                    .Union(iconsConfig.FreeSpinIcons)
                    .Union(iconsConfig.RegularIcons)
                    .Union(iconsConfig.WildIcons)
                    .ToList();
                
                // Given the priority list, the "anim" name and the two extra names "anticipation"
                // and "transition".
                return new LandedIconComponent(prioritized, "anim", new[] { 
                    "anticipation", 
                    "transition",
                });
            }).InstancePerLifetimeScope();
            
            builder.Register(c =>
            {
                var config = c.Resolve<ISlot355ParamsConfig>();
                // Built by hand because it mixes config values with literal arguments: the regular
                // engine indexes, false, 1, a five-element array of 5s, and the free-spin icons
                // copied to an array. The constructor arguments are passed positionally, so their
                // order must match.
                return new ParametricLandingAnimationComponent<Slot355ReferenceAnimationLandingAnimator>(
                    config.RegularEnginesIndexes, false,
                    1, new[] { 5, 5, 5, 5, 5 }, c.Resolve<Slot355IconsConfig>().FreeSpinIcons.ToArray());
                
            }).As<ILandingAnimator>()
                .InstancePerLifetimeScope();
            
            // The composite animator is registered as itself only.
            builder.RegisterType<CompositeLandingAnimatorComponent>()
            .InstancePerLifetimeScope();
        }

        private void RegisterConfiguration(ContainerBuilder builder)
        {
            // One registration exposed both as the concrete type and as its interface, so within a
            // scope both resolve to the same instance.
            builder.RegisterType<Slot355ParamsConfig>().AsSelf().As<ISlot355ParamsConfig>().InstancePerLifetimeScope();

            // The main config is loaded through the config manager using the current slot id.
            // Being per-scope, it is loaded once per scope, and the projections below read their
            // parts from that same object.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot355MainConfig>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();

            // OnActivated calls PostConstruction right after each instance is created, which is
            // once per scope here, and before any consumer receives it.
            builder.RegisterType<Slot355SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope()
                .OnActivated(h => h.Instance.PostConstruction());

            // A lambda registration is exposed as the lambda's return type. The icons section can
            // therefore be resolved by its own type elsewhere in this module.
            builder.Register(c => c.Resolve<Slot355MainConfig>().Icons).InstancePerLifetimeScope();

            // The anticipation section is exposed both as IAnticipationConfig and as its own type.
            // Both come from the same per-scope main config.
            builder.Register(c => c.Resolve<Slot355MainConfig>().Anticipation)
                .As<IAnticipationConfig>()
                .AsSelf()
                .InstancePerLifetimeScope();

            // The calculator config is the nested value of the same anticipation section.
            builder.Register(c=> c.Resolve<Slot355MainConfig>().Anticipation.AnticipationCalculatorConfig)
                .As<AnticipationCalculatorConfig>()
                .InstancePerLifetimeScope();
            
            builder.Register(c => c.Resolve<Slot355MainConfig>().StickyConfig).InstancePerLifetimeScope();

            // The progressive section is also served as ISlot237ChestConfig, so Slot237 chest code
            // reads this slot's values.
            builder.Register(c => c.Resolve<Slot355MainConfig>().ProgressiveConfig)
                .As<ISlot237ChestConfig>()
                .AsSelf()
                .InstancePerLifetimeScope();
        }

        private void RegisterReelEngine(ContainerBuilder builder)
        {
            // SingleInstance wraps the engine as IUpdatable once for the whole container, using
            // the IMultiReelEngine resolved at first request. Later scopes get that same object
            // through IUpdatable.
            builder.Register(c => c.Resolve<IMultiReelEngine>()).As<IUpdatable>().SingleInstance();
            builder.RegisterType<Slot355ReelEngineComponent>().As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();
            
            // The TypedParameter supplies "lines_holder" to the renderer's string constructor
            // parameter.
            builder.RegisterType<MultiEngineSingleCustomHolderLineRendererComponent>()
                .WithParameter(new TypedParameter(typeof(string), "lines_holder"))
                .As<LineRendererComponent>()
                .InstancePerLifetimeScope();
            
            // The anim engine component gets the engine, the response provider, the response
            // holder and AnimEngineIndex. It is exposed both as IAnimMultiReelEngine and as
            // itself, sharing one instance per scope.
            builder.Register(c =>
            {
                return new MaasAnimMultiReelEngineComponent(
                    c.Resolve<IMultiReelEngine>(),
                    c.Resolve<IResponseProvider<SpinResponse>>(),
                    c.Resolve<IMultiEngineResponseHolder>(),
                    c.Resolve<ISlot355ParamsConfig>().AnimEngineIndex
                );
            }).As<IAnimMultiReelEngine>().AsSelf().InstancePerLifetimeScope();
        }

        private void RegisterProviders(ContainerBuilder builder)
        {
            // Registers this slot's provider registrar and its start-game, spin, power play,
            // sticky, replacement, free-spin and progress providers.
            builder.RegisterType<Slot355MaasProviderRegistrar>().As<IProviderRegistrar>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot355StartGameRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot355StartGameResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot355MaasSpinResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot355MaasSpinRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot355MaasPowerPlayRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot355NewStickyIconsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot355PreviousStickyIconsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot355ViewReelsReplacementsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot355IconsReplacementProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot355MaasFreeSpinRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot355MaasProgressProvider>().As<ISlot355MaasProgressProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot355MaasProgressProviderConfig>().As<ISlot355MaasProgressProviderConfig>().InstancePerLifetimeScope();
            // The request DTO configuration is a single instance for the whole container, unlike
            // the per-scope providers around it.
            builder.RegisterType<Slot355MaasRequestDtoConfiguration>().As<IMaasRequestDtoConfiguration>().SingleInstance();

        }

        /// <summary>
        /// Names used both for Named worker registrations and for ResolveNamed lookups in this
        /// module. A name resolved without a matching registration throws when the dependent
        /// component is built.
        /// </summary>
        public static class Workers
        {
            public const string SlotStartWorker = "SlotStartWorker";
            public const string SlotStopWorker = "SlotStopWorker";
            public const string PostSlotStopWorker = "PostSlotStopWorker";

            public const string PostSlotStopFsWorker = "PostSlotStopFsWorker";
            
            public const string WinLinesAnimationWorker = "WinLinesAnimationWorker";
            public const string ProgressionUpdateWorker = "ProgressionUpdateWorker";
            public const string ProgressionRestoreWorker = "ProgressionRestoreWorker";
            public const string AnimationTransitionToFreeSpinsWorker = "AnimationTransitionToFreeSpinsWorker";
            public const string TransitionToFreeSpinsCompositeWorker = "TransitionToFreeSpinsCompositeWorker";
            public const string FreeSpinsRecoveryCompositeWorker = "FreeSpinsRecoveryCompositeWorker";
            public const string FreeSpinsEndWorker = "FreeSpinsEndWorker";
            public const string FreeSpinsStartWorker = "FreeSpinsStartWorker";
            public const string FreeSpinsWorker = "FreeSpinsWorker";
            public const string FreeSpinsRecoveryWorker = "FreeSpinsRecoveryWorker";
        }
    }
}
