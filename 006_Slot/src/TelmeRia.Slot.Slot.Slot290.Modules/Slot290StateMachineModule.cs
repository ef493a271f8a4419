/*
 * Wires the slot's state machine into an Autofac container. It registers a respins-capable state
 * machine adapter and the behaviors that extend it. It also registers action providers and workers
 * for regular, free-spin and respin play, plus composite workers assembled from them. Controllers
 * then pair a worker with a state name, or with a transition index made of a transition type and
 * its source and target state names. Workers, providers and sound models are linked by string
 * names, so each name passed to Named must match the one later given to ResolvedParameter.ForNamed
 * or ResolveNamed. Every registration is scoped per lifetime scope, so one instance of each type
 * serves every composite within a scope.
 */
namespace TelmeRia.Slot.Slot.Slot290.Modules
{
    using Autofac;
    using Autofac.Core;
    using TelmeRia.Core.BaseGame.GameStateMachine;
    using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
    using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Core.Conditions;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Core.Sounds;
    using TelmeRia.Shared.Slot.Config;
    using NRE = TelmeRia.Shared.Slot.Config.NRE;
    using TelmeRia.Shared.Slot.Footer.Worker;
    using TelmeRia.Shared.Slot.RespinsSlot;
    using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
    using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
    using TelmeRia.Shared.Slot.WorkersInfra.Workers;
    using TelmeRia.Slot.Actions;
    using TelmeRia.Slot.Actions.Lines;
    using TelmeRia.Slot.RespinsSlot.Transitions;
    using TelmeRia.Slot.Slot.Slot278.Animations;
    using TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic;
    using TelmeRia.Slot.Slot.Slot280.Frame;
    using TelmeRia.Slot.Slot.Slot280.ReSpins;
    using TelmeRia.Slot.Slot.Slot288.Animations.Worker;
    using TelmeRia.Slot.Slot.Slot288.ExpandedIcons.Workers;
    using TelmeRia.Slot.Slot.Slot290.Action;
    using TelmeRia.Slot.Slot.Slot290.Config.ReSpin;
    using TelmeRia.Slot.Slot.Slot290.ReSpins.Worker;
    using TelmeRia.Slot.Slot.Slot290.StateMachine;
    using TelmeRia.Slot.Slot.Slot290.Worker;
    using Monosyne;

    /// <summary>
    /// Autofac module whose Load adds all registrations when the module is registered on a
    /// ContainerBuilder; registration order inside Load does not affect resolution, because the
    /// lambdas below resolve only when their service is requested.
    /// </summary>
    public class Slot290StateMachineModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // One registration exposed under two interfaces, so within a lifetime scope resolving
            // either IGameStateMachine<SpinResponse> or IRespinsStateMachine<SpinResponse> yields
            // the same adapter instance; the first interface is fully qualified to select the core
            // GameStateMachine one.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>()
                .InstancePerLifetimeScope()
                .As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>()
                .As<IRespinsStateMachine<SpinResponse>>();

            // Five behaviors share the IStateMachineBehavior service; Autofac keeps all of them,
            // so resolving IEnumerable<IStateMachineBehavior> returns each one, whereas resolving
            // the single service returns only the last registered,
            // Slot290ReSpinsStateMachineBehavior.
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<Slot290FreeSpinsStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot290ReSpinsStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>().InstancePerLifetimeScope();
            
            // Respin stop providers take the reel sound model named "FreeSpinsSounds"; the
            // ReSpinStop and ReSpinLastStop names they are published under are consumed by the two
            // Slot290ReSpinStopWorker registrations further down.
            builder.RegisterType<Slot290ReSpinsSlotStopActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.ReSpinStop)
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot290ReSpinsSlotLastStopActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.ReSpinLastStop)
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();

            // Keyed by the enum value NRE.SpinType.Regular rather than a string;
            // Slot288SlotStopWorker picks it up with ResolvedParameter.ForKeyed using that same
            // key.
            builder.RegisterType<Slot290SlotStopActionProvider>()
                .Keyed<ISlotActionProvider>(NRE.SpinType.Regular)
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot290ReSpinsStartSpinActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.ReSpinStart)
                .InstancePerLifetimeScope();
            
            // AsSelf keeps the by-type service next to the name: the ReSpinsTrigger composite
            // resolves this worker by type, while the Respins to MakeRequest transition resolves
            // it by the name "ReSpinStart". Without AsSelf, Named would replace the default type
            // service and the by-type resolve would fail.
            builder.RegisterType<Slot290ReSpinsSlotStartSpinWorker>()
                .AsSelf()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.ReSpinStart))
                .Named<IWorker>("ReSpinStart")
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot290RegularEngineStopWorker>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();
            
            // The same worker type is registered twice, each under its own name and bound to the
            // provider of that name through ResolvedParameter.ForNamed, so the two instances
            // differ only in which stop provider they drive.
            builder.RegisterType<Slot290ReSpinStopWorker>()
                .Named<IWorker>(ActionProviders.ReSpinLastStop)
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.ReSpinLastStop))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot290ReSpinStopWorker>()
                .Named<IWorker>(ActionProviders.ReSpinStop)
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.ReSpinStop))
                .InstancePerLifetimeScope();

            // This unnamed registration is the one returned by
            // Resolve<Slot288ExpandedIconWorker>(); the later registration of the same type is
            // published only as the named IWorker "ScatterCounters", so it never answers a by-type
            // request. The two get different positioned item controllers.
            builder.RegisterType<Slot288ExpandedIconWorker>()
                .WithParameter(ResolvedParameter.ForNamed<Slot280PositionedItemController>("ReSpinTrigger"))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot290TransitionAnimationWorker>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot290ReSpinWinLineWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot290EndReSpinWinLineWorker>().InstancePerLifetimeScope();

            builder.RegisterType<Slot290RecoveryReSpinsWorker>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot290StartReSpinsWorker>().InstancePerLifetimeScope();
            builder.RegisterType<FooterToBusySpinWorker>().InstancePerLifetimeScope();

            builder.RegisterType<Slot290ReSpinFeatureProcessWorker>()
                .InstancePerLifetimeScope();
            
            // Built by a lambda so the delay is read from Slot290ReSpinConfig.RespinRecoveryDelay
            // at resolve time, with the frame pulse and config taken from the same scope.
            builder.Register(c => new Slot290DelayWorker(
                    c.Resolve<IFramePulse>(),
                    c.Resolve<Slot290ReSpinConfig>().RespinRecoveryDelay))
                .Named<IWorker>("ReSpinsRecoveryDelay")
                .InstancePerLifetimeScope();
            
            // Respin trigger chain: footer-to-busy, then the expanded icon worker, then a parallel
            // composite that pairs the transition animation with a nested sequence of respin
            // start, respin spin start and regular engine stop. It is bound below to the
            // "ReSpinTrigger" state.
            builder.Register(c => new CompositeSequenceWorker(
                c.Resolve<FooterToBusySpinWorker>(),
                c.Resolve<Slot288ExpandedIconWorker>(),
                new CompositeParallelWorker(
                    c.Resolve<Slot290TransitionAnimationWorker>(),
                    new CompositeSequenceWorker(
                        c.Resolve<Slot290StartReSpinsWorker>(),
                        c.Resolve<Slot290ReSpinsSlotStartSpinWorker>(),
                        c.Resolve<Slot290RegularEngineStopWorker>()))))
                .Named<IWorker>("ReSpinsTrigger")
                .InstancePerLifetimeScope();
            
            // Recovery chain: the feature process worker is paired in a parallel composite with
            // the named recovery delay worker, and Slot290RecoveryReSpinsWorker comes last. Both
            // transitions into the RespinsRecovery state use this one scoped instance.
            builder.Register(c => new CompositeSequenceWorker(
                    c.Resolve<FooterToBusySpinWorker>(),
                    c.Resolve<Slot290StartReSpinsWorker>(),
                    c.Resolve<Slot288ExpandedIconWorker>(),
                    c.Resolve<Slot290ReSpinsProcessIconsWorker>(),
                    new CompositeParallelWorker(
                        c.Resolve<Slot290ReSpinFeatureProcessWorker>(),
                        c.ResolveNamed<IWorker>("ReSpinsRecoveryDelay")),
                    c.Resolve<Slot290RecoveryReSpinsWorker>()))
                .Named<IWorker>("ReSpinsRecovery")
                .InstancePerLifetimeScope();
            
            // The two branches differ only in the trailing Slot290EndReSpinWinLineWorker, and the
            // condition provider evaluates the condition named "IsReSpinsEnd" to pick one. Because
            // every worker is scoped per lifetime scope, both branches hold the same icon and win
            // line worker instances.
            builder.Register(c => new ConditionalWorker(new CompositeSequenceWorker(
                        c.Resolve<Slot290ReSpinsProcessIconsWorker>(),
                        c.Resolve<Slot290ReSpinWinLineWorker>(),
                        c.Resolve<Slot290EndReSpinWinLineWorker>()),
                    new CompositeSequenceWorker(
                        c.Resolve<Slot290ReSpinsProcessIconsWorker>(),
                        c.Resolve<Slot290ReSpinWinLineWorker>()),
                    c.Resolve<IConditionProvider>(),
                    "IsReSpinsEnd"))
                .Named<IWorker>("ReSpin")
                .InstancePerLifetimeScope();
            
            // The icons worker is listed twice and, being scoped per lifetime scope, both
            // positions hold the same instance, so any state it keeps carries from the first
            // position into the second, around the feature process worker.
            builder.Register(c => new CompositeSequenceWorker(
                    c.Resolve<FooterToBusySpinWorker>(),
                    c.Resolve<Slot290ReSpinsProcessIconsWorker>(),
                    c.Resolve<Slot290ReSpinFeatureProcessWorker>(),
                    c.Resolve<Slot290ReSpinsProcessIconsWorker>(),
                    c.Resolve<Slot290ReSpinWinLineWorker>()))
                .Named<IWorker>("ReSpinFeature")
                .InstancePerLifetimeScope();
            
            // Picks between the last-stop and regular respin stop workers by the condition
            // "IsLastReSpin"; both respin transitions from MakeRequest to Stop route through this
            // one worker.
            builder.Register(c => new ConditionalWorker(
                    c.ResolveNamed<IWorker>(ActionProviders.ReSpinLastStop),
                    c.ResolveNamed<IWorker>(ActionProviders.ReSpinStop),
                    c.Resolve<IConditionProvider>(),
                    "IsLastReSpin"))
                .Named<IWorker>("ReSpinMakeRequestToStop")
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot290InitGameWorker>()
                .Named<IWorker>("InitGame")
                .InstancePerLifetimeScope();
            
            // Published under the name that the ConditionalResponseTransition from MakeRequest to
            // ReSpinTrigger resolves, and driven by the regular reel sounds.
            builder.RegisterType<Slot290ReSpinsTriggerStopWorker>()
                .Named<IWorker>("ReSpinsTriggerTransition")
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot278FreeSpinsWinLinesWorker>()
                .Named<IWorker>("FreeSpinWinLine")
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot290ReSpinsProcessIconsWorker>().InstancePerLifetimeScope();

            // The keyed lookup pulls the stop provider registered under NRE.SpinType.Regular; this
            // worker serves the four MakeRequest to Stop transitions for regular, scatter, free
            // spin and bonus spins.
            builder.RegisterType<Slot288SlotStopWorker>()
                .Named<IWorker>(ActionProviders.StopSlot)
                .WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>(NRE.SpinType.Regular))
                .InstancePerLifetimeScope();
            
            // Second registration of the expanded icon worker, with the "ScatterCounters"
            // controller; it is reachable only by that name, and the ScatterCounters state
            // controller uses it.
            builder.RegisterType<Slot288ExpandedIconWorker>()
                .WithParameter(ResolvedParameter.ForNamed<Slot280PositionedItemController>("ScatterCounters"))
                .Named<IWorker>("ScatterCounters")
                .InstancePerLifetimeScope();
            
            // Published under Workers.EndReSpins, whose value equals the literal "EndReSpins"
            // resolved by the EndOfRespins state controller.
            builder.RegisterType<Slot290EndReSpinsWorker>()
                .Named<IWorker>(Workers.EndReSpins)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot280ReSpinsActionProvider>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            // Each state controller gets its worker from a named resolve and its state name
            // through TypedParameter.From, which is matched to the constructor's string parameter
            // by type. This one binds the ReSpinsTrigger composite to the state "ReSpinTrigger",
            // with no trailing s, which is also the target state of a
            // ConditionalResponseTransition below.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ReSpinsTrigger"))
                .WithParameter(TypedParameter.From("ReSpinTrigger"))
                .InstancePerLifetimeScope();

            // Workers.InitGame serves here as the state name, while the worker is resolved by the
            // literal "InitGame"; both strings hold the same value.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("InitGame"))
                .WithParameter(TypedParameter.From(Workers.InitGame))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ScatterCounters"))
                .WithParameter(TypedParameter.From("ScatterCounters"))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("EndReSpins"))
                .WithParameter(TypedParameter.From("EndOfRespins"))
                .InstancePerLifetimeScope();

            // Transition controllers key on a TransitionIndex built from the transition type plus
            // its source and target state names. Four entries share MakeRequest to Stop and are
            // told apart only by transition type, and all of them run the StopSlot worker.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(ActionProviders.StopSlot))
                .WithParameter(TypedParameter.From<TransitionIndex>(
                    TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest","Stop")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(ActionProviders.StopSlot))
                .WithParameter(TypedParameter.From<TransitionIndex>(
                    TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest","Stop")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(ActionProviders.StopSlot))
                .WithParameter(TypedParameter.From<TransitionIndex>(
                    TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest","Stop")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(ActionProviders.StopSlot))
                .WithParameter(TypedParameter.From<TransitionIndex>(
                    TransitionIndex.FromType<MakeRequestToStopBonus<SpinResponse>>("MakeRequest","Stop")))
                .InstancePerLifetimeScope();
            
            // Both respin transitions out of MakeRequest into Stop use the conditional
            // ReSpinMakeRequestToStop worker, which decides between the last and ordinary respin
            // stop.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinMakeRequestToStop))
                .WithParameter(TypedParameter.From<TransitionIndex>(
                    TransitionIndex.FromType<MakeRequestToStopRespins<SpinResponse>>("MakeRequest","Stop")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinMakeRequestToStop))
                .WithParameter(TypedParameter.From<TransitionIndex>(
                    TransitionIndex.FromType<MakeRequestToEndRespins<SpinResponse>>("MakeRequest","Stop")))
                .InstancePerLifetimeScope();
            
            // ConditionalResponseTransition is reused for three edges: MakeRequest to
            // ReSpinTrigger, Stop to ReSpinFeature and InitGame to RespinsRecovery. Only the state
            // pair separates them in the index.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinsTriggerTransition))
                .WithParameter(TypedParameter.From<TransitionIndex>(
                    TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>(
                        "MakeRequest","ReSpinTrigger")))
                .InstancePerLifetimeScope();

            // The free-spin win line worker handles both exits from Stop during free spins, toward
            // EndOfFreeSpins and back to FreeSpin.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.FreeSpinWinLine))
                .WithParameter(TypedParameter.From<TransitionIndex>(
                    TransitionIndex.FromType<StopToEndFreeSpin<SpinResponse>>("Stop", "EndOfFreeSpins")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.FreeSpinWinLine))
                .WithParameter(TypedParameter.From<TransitionIndex>(
                    TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin")))
                .InstancePerLifetimeScope();

            // Both exits from Stop during respins run the conditional ReSpin worker, which itself
            // checks IsReSpinsEnd to decide whether the end-of-respin win lines run.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpin))
                .WithParameter(TypedParameter.From<TransitionIndex>(
                    TransitionIndex.FromType<StopToRespins<SpinResponse>>("Stop", "Respins")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpin))
                .WithParameter(TypedParameter.From<TransitionIndex>(
                    TransitionIndex.FromType<StopToEndRespins<SpinResponse>>("Stop", "EndOfRespins")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinFeature))
                .WithParameter(TypedParameter.From<TransitionIndex>(
                    TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>(
                        "Stop","ReSpinFeature")))
                .InstancePerLifetimeScope();
            
            // RespinsRecovery can be entered from FreeSpinRecovery or from InitGame, and both
            // edges run the same scoped ReSpinsRecovery composite.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinsRecovery))
                .WithParameter(TypedParameter.From<TransitionIndex>(
                    TransitionIndex.FromType<FreeSpinRecoveryToRespinsRecovery<SpinResponse>>(
                        "FreeSpinRecovery","RespinsRecovery")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinsRecovery))
                .WithParameter(TypedParameter.From<TransitionIndex>(
                    TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>(
                        "InitGame","RespinsRecovery")))
                .InstancePerLifetimeScope();
            
            // The Respins to MakeRequest edge starts the next respin through the worker registered
            // AsSelf and named "ReSpinStart".
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStart))
                .WithParameter(TypedParameter.From<TransitionIndex>(
                    TransitionIndex.FromType<RespinsToMakeRequest>("Respins","MakeRequest")))
                .InstancePerLifetimeScope();
            
            // TypedParameter.From(0) supplies the provider's int constructor argument as 0.
            // ForKeyed with the string "FreeSpinsSounds" finds the same service that ForNamed does
            // elsewhere, because an Autofac name is a key of type string.
            builder.RegisterType<Slot278FreeSpinWinLineActionProvider>()
                .WithParameter(TypedParameter.From(0))
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"))
                .As<ISlotActionProvider<WinLineActionType>>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Service names for action providers and the workers built on them. The values are matched
        /// as plain strings against literals elsewhere in Load, such as "ReSpinStart" and
        /// "StopSlot", so changing a value here alone would break resolution.
        /// </summary>
        private class ActionProviders
        {
            public const string StopSlot = "StopSlot";
            public const string ReSpinStop = "ReSpinStop";
            public const string ReSpinLastStop = "ReSpinLastStop";
            public const string ReSpinStart = "ReSpinStart";
        }

        /// <summary>
        /// Worker and state names. Several values coincide with literals used in Load, for example
        /// "EndReSpins", "InitGame" and "ReSpinMakeRequestToStop", so each value must change
        /// together with every literal it matches.
        /// </summary>
        private class Workers
        {
            public const string InitGame = "InitGame";
            public const string FreeSpinWinLine = "FreeSpinWinLine";
            public const string ReSpinsTrigger = "ReSpinsTrigger";
            public const string ReSpinsTriggerTransition = "ReSpinsTriggerTransition";
            public const string ReSpinsRecovery = "ReSpinsRecovery";
            public const string ReSpinsRecoveryDelay = "ReSpinsRecoveryDelay";
            public const string ReSpinMakeRequestToStop = "ReSpinMakeRequestToStop";
            public const string ReSpin = "ReSpin";
            public const string ReSpinFeature = "ReSpinFeature";
            public const string ReSpinStop = "ReSpinStop";
            public const string ReSpinStart = "ReSpinStart";
            public const string ReSpinLastStop = "ReSpinLastStop";
            public const string EndReSpins = "EndReSpins";
        }
    }
}
