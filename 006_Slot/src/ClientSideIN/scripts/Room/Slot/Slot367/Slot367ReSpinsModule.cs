/*
 * Registers the re-spin feature of this slot with an Autofac container, and scopes every
 * registration to a lifetime scope so that one scope shares one instance of each component. Load
 * adds the spin action providers, the mode switcher, the icon movement and sticky icon services,
 * and the win box, jackpot, footer and counter controllers, then calls helpers for popups and
 * workers. Workers are registered under string names and then combined into sequence, parallel or
 * conditional workers. Each WorkerTransitionController binds one of these workers to a transition
 * between two named states, and each WorkerStateMachineController binds one to a single state
 * name.
 */
using Autofac;
using Autofac.Core;
using Monosyne;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Popups.ReSpins.Controllers.SingleStructure;
using TelmeRia.Shared.Popups.ReSpins.Modules.Infra;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SingleStructure;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.Footer.Worker;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot321.ReelEngine;
using TelmeRia.Slot.Slot.Slot367.ActionProviders;
using TelmeRia.Slot.Slot.Slot367.Conditions;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot367.Counter;
using TelmeRia.Slot.Slot.Slot367.Features.Respins;
using TelmeRia.Slot.Slot.Slot367.Features.Respins.Sticky;
using TelmeRia.Slot.Slot.Slot367.Features.Respins.Winbox;
using TelmeRia.Slot.Slot.Slot367.Popups.Jackpots;
using TelmeRia.Slot.Slot.Slot367.Popups.Respins;
using TelmeRia.Slot.Slot.Slot367.Workers;
using TelmeRia.Slot.Slot.Slot367.Workers.Respins;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot367.Module
{
    /// <summary>
    /// Autofac module that is added to a container with a key, which selects the social jackpot
    /// anticipation controller the re-spin components use.
    /// </summary>
    public class Slot367ReSpinsModule : Autofac.Module
    {
        /// <summary>
        /// Registration name that is passed to ResolvedParameter.ForNamed, so that the start action
        /// provider and the end-of-re-spins worker receive the anticipation controller registered
        /// under it. If no controller is registered under this name, resolving either of them
        /// fails.
        /// </summary>
        private readonly string _socialJackpotDependencyConstant;

        public Slot367ReSpinsModule(string socialJackpotDependencyConstant)
        {
            _socialJackpotDependencyConstant = socialJackpotDependencyConstant;
        }

        /// <summary>
        /// Name keys for the two ISlotActionProvider registrations. Using nameof makes each key the
        /// same text as its field name, so a key cannot drift from its identifier.
        /// </summary>
        private static class ActionProviders
        {
            public const string ReSpinStop = nameof(ReSpinStop);
            public const string ReSpinStart = nameof(ReSpinStart);
        }

        /// <summary>
        /// Keys for the named IWorker registrations made in RegisterWorkers. Composite and
        /// transition registrations look workers up by these keys, so renaming a field changes the
        /// key in every place that uses it.
        /// </summary>
        private static class Workers
        {
            public const string BeginReSpins = nameof(BeginReSpins);
            public const string ReSpinsRecovery = nameof(ReSpinsRecovery);
            public const string ReSpinStartSpin = nameof(ReSpinStartSpin);
            public const string ReSpinStopSpin = nameof(ReSpinStopSpin);
            public const string ReSpins = nameof(ReSpins);
            public const string ReSpinStopWorker = nameof(ReSpinStopWorker);
            public const string ReSpinStopUpgradeWorker = nameof(ReSpinStopUpgradeWorker);
            public const string EndOfReSpins = nameof(EndOfReSpins);
            public const string ReSpinStartSpinWithFooterUpdate = nameof(ReSpinStartSpinWithFooterUpdate);
            public const string ReSpinStopSpinWithFooterUpdate = nameof(ReSpinStopSpinWithFooterUpdate);
            public const string ParallelProgressionWinlineWorker = nameof(ParallelProgressionWinlineWorker);
        }

        protected override void Load(ContainerBuilder builder)
        {
            // Both action providers receive the IReelSoundModel registered as "FreeSpinsSounds"
            // rather than a re-spin sound model. Only the start provider is also given the
            // anticipation controller.
            builder.RegisterType<Slot367ReSpinSlotStartActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.ReSpinStart)
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>(_socialJackpotDependencyConstant))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot367ReSpinSlotStopActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.ReSpinStop)
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiModeSwitcherInitComponent>().InstancePerLifetimeScope();

            // One lifetime-scope instance serves the base type, the interface and the concrete
            // type, so every consumer in a scope shares the same switcher state.
            builder.RegisterType<DefaultMultiModeSlotSwitcher>()
                .As<MultiModeSlotSwitcherBase>()
                .As<IMultiModeSlotSwitcher>()
                .AsSelf()
                .InstancePerLifetimeScope();

            RegisterReSpinPopups(builder);
            RegisterWorkers(builder);
            // A lambda is used because the last two constructor arguments are values taken from
            // the StickyConfig of Slot367MainConfig, namely the holder and the empty icon id, and
            // these cannot be supplied by type-based resolution.
            builder.Register(c =>
            {
                return new RhombusWrapperReelsAreaIconMovementController(
                    c.Resolve<IRhombusReelEngine>(),
                    c.Resolve<IFramePulse>(),
                    c.Resolve<IReelEngine>(),
                    c.Resolve<ISlotSceneProvider>(),
                    c.Resolve<Slot367MainConfig>().StickyConfig.Holder,
                    c.Resolve<Slot367MainConfig>().StickyConfig.EmptyIconId);
            }).As<IIconMovementController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot367ChipsValueProvider>().As<ISlot367ChipsValueProvider>().InstancePerLifetimeScope();

            builder.RegisterType<StickyIconController>().As<IStickyIconController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot367StickyIconProcessor>().As<ISlot367StickyIconProcessor>().InstancePerLifetimeScope();

            builder.RegisterType<Slot367StickyIconBoostFlowController>().As<ISlot367StickyIconBoostFlowController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot367StickyIconProvider>().As<ISlot367StickyIconProvider>().InstancePerLifetimeScope();

            builder.RegisterType<Slot367ReSpinReelStateController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot367RespinWinBoxController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot367TrailsWinBoxController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot367JackpotPopupController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot367FooterTrailController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot367RespinEndFlowController>().InstancePerLifetimeScope();

            RegisterCounter(builder);
        }

        private void RegisterCounter(ContainerBuilder builder)
        {
            // The counter config is exposed only through ICustomRespinCounterConfig. The counter
            // controller is registered as its concrete type.
            builder.RegisterType<Slot367RespinCounterConfig>().As<ICustomRespinCounterConfig>().InstancePerLifetimeScope();
            builder.RegisterType<Slot367ReSpinCounterController>().InstancePerLifetimeScope();
        }

        private void RegisterReSpinPopups(ContainerBuilder builder)
        {
            // The common popup module and the start and end popup modules are registered with the
            // SingleStructure closing type, so the start and end popups follow the same closing
            // structure.
            builder.RegisterModule<ReSpinPopupsCommonModule>();
            builder.RegisterModule(new SingleStructureReSpinsStartPopupModule(PopupClosingStructureType.SingleStructure));
            builder.RegisterModule(new SingleStructureReSpinsEndPopupModule(PopupClosingStructureType.SingleStructure));

            // ExternallyOwned means the container never disposes this close controller. With no
            // lifetime given it uses Autofac's default, which creates a new instance for each
            // resolve.
            builder.RegisterType<Slot367SingleStructureReSpinsStartPopupButtonCloseController>().ExternallyOwned();
            // The generic start controller is closed over the slot-specific close controller and
            // is exposed as IReSpinsStartPopupController, one per lifetime scope.
            builder.RegisterType<SingleStructureReSpinsStartController<Slot367SingleStructureReSpinsStartPopupButtonCloseController>>()
                .As<IReSpinsStartPopupController>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Named lookups inside the lambdas run at resolve time, not at registration, so a worker
        /// can be referenced before the line that registers it. The names "ProgressionWorker",
        /// "WinLinesAnimationWorker" and "Footer_UpdateState_ToBusyStop" are not registered here
        /// and must exist under those names in the container.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            builder.RegisterType<Slot367BeginReSpinsWorker>().InstancePerLifetimeScope();

            builder.RegisterType<Slot367ProgressionWorker>().InstancePerLifetimeScope();

            builder.RegisterType<Slot367ReSpinsRecoveryWorker>()
                .Named<IWorker>(Workers.ReSpinsRecovery)
                .InstancePerLifetimeScope();

            // Runs the progression worker and the win-line animation worker through
            // CompositeParallelWorker. This combined worker then forms the middle step of the
            // BeginReSpins sequence.
            builder.Register(c =>
                new CompositeParallelWorker(new[]
                {
                    c.ResolveNamed<IWorker>("ProgressionWorker"),
                    c.ResolveNamed<IWorker>("WinLinesAnimationWorker")
                }))
                .Named<IWorker>(Workers.ParallelProgressionWinlineWorker)
                .InstancePerLifetimeScope();

            // BeginReSpins runs three steps in array order. First it moves the footer into the
            // busy-spin state, then it runs the parallel progression and win-line worker, and last
            // it runs the slot's begin-re-spins worker.
            builder.Register(c =>
                new CompositeSequenceWorker(new[]
                {
                    c.Resolve<FooterToBusySpinWorker>(),
                    c.ResolveNamed<IWorker>(Workers.ParallelProgressionWinlineWorker),
                    c.Resolve<Slot367BeginReSpinsWorker>(),
                }))
                .Named<IWorker>(Workers.BeginReSpins)
                .InstancePerLifetimeScope();

            // Autofac keeps every registration of ITransitionController here instead of replacing
            // earlier ones. This one and the next both run BeginReSpins into the "BeginRespins"
            // state, one coming from "Stop" and the other from "ExtraWin".
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BeginReSpins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToBeginRespins<SpinResponse>>("Stop", "BeginRespins")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BeginReSpins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToBeginRespins<SpinResponse>>("ExtraWin", "BeginRespins")))
                .InstancePerLifetimeScope();

            // Ties the recovery worker to the state named "RespinsRecovery". The string must match
            // the state name used by the state machine.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinsRecovery))
                .WithParameter(TypedParameter.From("RespinsRecovery"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot367ReSpinStopWorker>()
                .Named<IWorker>(Workers.ReSpinStopWorker)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot367RespinUpgradeWorker>()
                .Named<IWorker>(Workers.ReSpinStopUpgradeWorker)
                .InstancePerLifetimeScope();

            // ConditionalWorker is given the upgrade worker first, then the plain stop worker,
            // together with the condition provider and the IsRespinUpgrade key. ConditionalWorker
            // itself decides which of the two workers runs.
            builder.Register(c =>
                    new ConditionalWorker(
                        c.ResolveNamed<IWorker>(Workers.ReSpinStopUpgradeWorker),
                        c.ResolveNamed<IWorker>(Workers.ReSpinStopWorker),
                        c.Resolve<IConditionProvider>(),
                        Slot367ConditionConstants.IsRespinUpgrade
                    ))
                .Named<IWorker>(Workers.ReSpins)
                .InstancePerLifetimeScope();

            // The same ReSpins worker is attached to two transitions out of "Stop": one to
            // "Respins" and one to "EndOfRespins".
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToRespins<SpinResponse>>("Stop", "Respins")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToEndRespins<SpinResponse>>("Stop", "EndOfRespins")))
                .InstancePerLifetimeScope();

            // Both spin workers are SlotActionWorker instances and differ only in the named action
            // provider they are given. Start and stop behaviour therefore comes from the providers
            // registered at the top of Load.
            builder.RegisterType<SlotActionWorker>()
                .Named<IWorker>(Workers.ReSpinStopSpin)
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.ReSpinStop))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<SlotActionWorker>()
                .Named<IWorker>(Workers.ReSpinStartSpin)
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.ReSpinStart))
                .InstancePerLifetimeScope();

            // Binds the bare start-spin worker to the transition from "Respins" to "MakeRequest".
            // A second controller for the same transition is registered further down using the
            // footer-wrapped worker.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStartSpin))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<RespinsToMakeRequest>("Respins", "MakeRequest")))
                .InstancePerLifetimeScope();

            // The stop-respins transition type and the end-respins transition type are both
            // indexed from "MakeRequest" to "Stop". The two registrations differ only in the
            // transition type passed to FromType.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStopSpin))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRespins<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStopSpin))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToEndRespins<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            // Besides its name, the end-of-re-spins worker receives the anticipation controller
            // selected by the module's key.
            builder.RegisterType<Slot367EndOfReSpinsWorker>()
                .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>(_socialJackpotDependencyConstant))
                .Named<IWorker>(Workers.EndOfReSpins)
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndOfReSpins))
                .WithParameter(TypedParameter.From("EndOfRespins"))
                .InstancePerLifetimeScope();
            
            // Wraps the start-spin worker between two runs of the named footer update worker. The
            // resolved footer worker appears twice in the array, so it runs both before and after
            // the spin action.
            builder.Register(c =>
                    new CompositeSequenceWorker(new[]
                    {
                        c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
                        c.ResolveNamed<IWorker>(Workers.ReSpinStartSpin),
                        c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop")
                    }))
                .Named<IWorker>(Workers.ReSpinStartSpinWithFooterUpdate)
                .InstancePerLifetimeScope();

            // Works like the start wrapper, but around the stop-spin worker.
            builder.Register(c =>
                    new CompositeSequenceWorker(new[]
                    {
                        c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
                        c.ResolveNamed<IWorker>(Workers.ReSpinStopSpin),
                        c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop")
                    }))
                .Named<IWorker>(Workers.ReSpinStopSpinWithFooterUpdate)
                .InstancePerLifetimeScope();

            // These three registrations repeat the transitions above using the footer-wrapped
            // workers. Each one adds another controller and does not replace the earlier one.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStartSpinWithFooterUpdate))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<RespinsToMakeRequest>("Respins", "MakeRequest")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStopSpinWithFooterUpdate))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRespins<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStopSpinWithFooterUpdate))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToEndRespins<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
        }
    }
}
