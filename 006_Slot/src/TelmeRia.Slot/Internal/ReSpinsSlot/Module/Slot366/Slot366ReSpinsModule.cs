/*
 * Registers the respins feature for this slot in an Autofac container: spin start and stop action
 * providers, the multi-mode switcher, the respins counter indicator, position and running-reel
 * providers, the start and end popups, two game fields, and the workers that run on state-machine
 * transitions and states. Workers are built from named parts and bound to ITransitionController or
 * IStateMachineStateController entries keyed by state names such as "Stop", "BeginRespins",
 * "Respins", "MakeRequest" and "EndOfRespins". Each type and lambda registered directly here is
 * per lifetime scope, so resolving the same service twice in one scope returns one instance.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.ReSpins.Modules.Infra;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SingleStructure;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SingleStructureWithModes;
using TelmeRia.Shared.Slot.Components.CustomReSpinsIndicator;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot336.Providers;
using TelmeRia.Slot.Slot.Slot336.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot366.ActionProviders;
using TelmeRia.Slot.Slot.Slot366.Features.Respins;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.GameField;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Workers;

namespace TelmeRia.Slot.Slot.Slot366.Module
{
    public class Slot366ReSpinsModule : global::Autofac.Module
    {
        /// <summary>
        /// Registration name of the ISocialJackpotItemAnticipationController to inject; used for
        /// both the start action provider and the end-of-respins worker.
        /// </summary>
        private readonly string _socialJackpotConstants;

        public Slot366ReSpinsModule(string socialJackpotConstants)
        {
            _socialJackpotConstants = socialJackpotConstants;
        }

        protected override void Load(ContainerBuilder builder)
        {
            // ResolvedParameter.ForNamed fills the constructor parameter of that type with the
            // named registration, and every other parameter is autowired. This provider gets the
            // anticipation controller named by _socialJackpotConstants and the "FreeSpinsSounds"
            // reel sound model.
            builder.RegisterType<Slot366ReSpinSlotStartActionProvider>()
                   .Named<ISlotActionProvider>(ActionProviders.ReSpinStart)
                   .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>(_socialJackpotConstants))
                   .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                   .InstancePerLifetimeScope();

            // The stop provider shares the "FreeSpinsSounds" sound model but takes no anticipation
            // controller.
            builder.RegisterType<Slot366ReSpinSlotStopActionProvider>()
                   .Named<ISlotActionProvider>(ActionProviders.ReSpinStop)
                   .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                   .InstancePerLifetimeScope();
            
            builder.RegisterType<MultiModeSwitcherInitComponent>().InstancePerLifetimeScope();
            
            // Exposed as itself, its base class and its interface; within one scope all three
            // resolve to the same switcher instance.
            builder.RegisterType<DefaultMultiModeSlotSwitcher>()
                   .AsSelf()
                   .As<MultiModeSlotSwitcherBase>()
                   .As<IMultiModeSlotSwitcher>()
                   .InstancePerLifetimeScope();

            builder.RegisterModule(new CustomReSpinsIndicatorModule());
            // Binds the slot's own counter config to the interface the indicator components
            // consume.
            builder.RegisterType<TelmeRia.Slot.Slot.Slot366.Configs.Slot366ReSpinsCounterConfig>().As<ICustomReSpinsIndicatorConfig>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot336PositionsProvider>()
                   .As<ISlot336PositionsProvider>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot366RespinsRunningReelsProvider>()
                   .As<ISlot366RespinsRunningReelsProvider>()
                   .InstancePerLifetimeScope();

            // Autofac builds only after Load returns, so the order of these calls matters only
            // where two registrations share a service: the later one becomes the default for a
            // single resolve.
            RegisterReSpinPopups(builder);
            RegisterWorkers(builder);
            RegisterGameFields(builder);
        }

        private void RegisterGameFields(ContainerBuilder builder)
        {
            // TypedParameter.From("left") fills the constructor's string parameter. Both fields
            // are registered as ISlot366GameField, so a collection resolve yields two separate
            // instances, left then right, while a single resolve returns the last one registered,
            // "right".
            builder.RegisterType<Slot366GameField>()
                   .WithParameter(TypedParameter.From("left"))
                   .As<ISlot366GameField>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot366GameField>()
                   .WithParameter(TypedParameter.From("right"))
                   .As<ISlot366GameField>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot366GameFieldController>()
                   .InstancePerLifetimeScope();
        }

        private void RegisterReSpinPopups(ContainerBuilder builder)
        {
            // The start popup module supports modes and the end popup module does not; both use
            // the Window closing structure.
            builder.RegisterModule<ReSpinPopupsCommonModule>();
            
            builder.RegisterModule(new SingleStructureReSpinsStartPopupWithModesModule(PopupClosingStructureType.Window));
            builder.RegisterModule(new SingleStructureReSpinsEndPopupModule(PopupClosingStructureType.Window));
        }
        
        private void RegisterWorkers(ContainerBuilder builder)
        {
            // Concrete workers are registered as themselves so the composite lambdas below can
            // fetch them with Resolve<T>.
            builder.RegisterType<Slot366BeginReSpinsWorker>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot366ReSpinsRecoveryWorker>()
                   .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot366ReSpinWorker>()
                   .InstancePerLifetimeScope();
            
            // The end worker gets the same named anticipation controller as the start action
            // provider.
            builder.RegisterType<Slot366EndOfReSpinsWorker>()
                   .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>(_socialJackpotConstants))
                   .InstancePerLifetimeScope();

            // The lambda runs at the first resolve in a scope, not here, so
            // "Respins_Indicator_Show" only has to be registered when the container is built; if
            // no worker has that name, ResolveNamed throws. The begin worker is passed first, then
            // the indicator show.
            builder.Register(c => new CompositeSequenceWorker(
                                 c.Resolve<Slot366BeginReSpinsWorker>(),
                                 c.ResolveNamed<IWorker>("Respins_Indicator_Show")
                             ))
                   .Named<IWorker>(Workers.BeginReSpins)
                   .InstancePerLifetimeScope();

            // Each As<ITransitionController> adds one more entry, so a collection resolve returns
            // every controller registered in this method. This one fires on Stop to BeginRespins.
            // Because the BeginReSpins worker is per scope, it and the ExtraWin controller below
            // wrap the same worker instance.
            builder.RegisterType<WorkerTransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BeginReSpins))
                   .As<ITransitionController>()
                   .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToBeginRespins<SpinResponse>>("Stop", "BeginRespins")))
                   .InstancePerLifetimeScope();
            
            // Same worker, entered from the "ExtraWin" state instead of "Stop".
            builder.RegisterType<WorkerTransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BeginReSpins))
                   .As<ITransitionController>()
                   .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToBeginRespins<SpinResponse>>("ExtraWin", "BeginRespins")))
                   .InstancePerLifetimeScope();
            
            // Recovery runs the slot's recovery worker first and then the indicator restore.
            builder.Register(c => new CompositeSequenceWorker(
                                 c.Resolve<Slot366ReSpinsRecoveryWorker>(),
                                 c.ResolveNamed<IWorker>("Respins_Indicator_Restore")
                             ))
                   .Named<IWorker>(Workers.ReSpinsRecovery)
                   .InstancePerLifetimeScope();
            
            // The string typed parameter binds this controller to the "RespinsRecovery" state by
            // name.
            builder.RegisterType<WorkerStateMachineController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinsRecovery))
                   .As<IStateMachineStateController>()
                   .WithParameter(TypedParameter.From("RespinsRecovery"))
                   .InstancePerLifetimeScope();

            // A series composite, not a sequence: the indicator retrigger is passed before the
            // respin worker.
            builder.Register(c => new CompositeSeriesWorker(
                                 c.ResolveNamed<IWorker>("Respins_Indicator_Retrigger"), 
                                 c.Resolve<Slot366ReSpinWorker>()
                             ))
                   .Named<IWorker>(Workers.ReSpins)
                   .InstancePerLifetimeScope();
            
            // WithParameter after InstancePerLifetimeScope still configures this same
            // registration, because every fluent call acts on the one builder.
            builder.RegisterType<WorkerTransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpins))
                   .As<ITransitionController>() 
                   .InstancePerLifetimeScope()
                   .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToRespins<SpinResponse>>("Stop", "Respins")));

            // The ReSpins worker also drives the StopToEndRespins transition, keyed "Stop" to
            // "EndOfRespins".
            builder.RegisterType<WorkerTransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpins))
                   .As<ITransitionController>() 
                   .InstancePerLifetimeScope()
                   .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToEndRespins<SpinResponse>>("Stop", "EndOfRespins")));
            
            // The two SlotActionWorker registrations differ only in the provider they resolve by
            // name and in the worker name they are registered under.
            builder.RegisterType<SlotActionWorker>()
                   .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.ReSpinStop))
                   .Named<IWorker>(Workers.ReSpinStopSpin)
                   .InstancePerLifetimeScope();
            
            builder.RegisterType<SlotActionWorker>()
                   .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.ReSpinStart))
                   .Named<IWorker>(Workers.ReSpinStartSpin)
                   .InstancePerLifetimeScope();
            
            // The footer busy-stop worker is resolved before and again after the start-spin
            // worker, so the spin is bracketed by footer state updates.
            builder.Register(c => new CompositeSequenceWorker(
                                 c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"), 
                                 c.ResolveNamed<IWorker>(Workers.ReSpinStartSpin),
                                 c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop")
                             ))
                   .Named<IWorker>(Workers.ReSpinStartSpinWithFooterUpdate)
                   .InstancePerLifetimeScope();

            builder.Register(c => new CompositeSequenceWorker(
                                 c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
                                 c.ResolveNamed<IWorker>(Workers.ReSpinStopSpin),
                                 c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop")
                             ))
                   .Named<IWorker>(Workers.ReSpinStopSpinWithFooterUpdate)
                   .InstancePerLifetimeScope();
            
            // Leaving "Respins" for "MakeRequest" runs the footer-wrapped start spin.
            builder.RegisterType<WorkerTransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStartSpinWithFooterUpdate))
                   .As<ITransitionController>()
                   .InstancePerLifetimeScope()
                   .WithParameter(TypedParameter.From(TransitionIndex.FromType<RespinsToMakeRequest>("Respins", "MakeRequest")));

            // Two controllers share the footer-wrapped stop worker on "MakeRequest" to "Stop".
            // They differ only in the transition type, MakeRequestToStopRespins here and
            // MakeRequestToEndRespins below.
            builder.RegisterType<WorkerTransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStopSpinWithFooterUpdate))
                   .As<ITransitionController>()
                   .InstancePerLifetimeScope()
                   .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRespins<SpinResponse>>("MakeRequest", "Stop")));

            builder.RegisterType<WorkerTransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStopSpinWithFooterUpdate))
                   .As<ITransitionController>()
                   .InstancePerLifetimeScope()
                   .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToEndRespins<SpinResponse>>("MakeRequest", "Stop")));
            
            // The end-of-respins worker runs before the worker named "ProgressionRestoreWorker".
            builder.Register(c => new CompositeSequenceWorker(
                                 c.Resolve<Slot366EndOfReSpinsWorker>(),
                                 c.ResolveNamed<IWorker>("ProgressionRestoreWorker")
                             ))
                   .Named<IWorker>(Workers.EndOfReSpins)
                   .InstancePerLifetimeScope();

            // Bound to the "EndOfRespins" state, the same name the Stop-to-EndOfRespins transition
            // above targets.
            builder.RegisterType<WorkerStateMachineController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndOfReSpins))
                   .As<IStateMachineStateController>()
                   .WithParameter(TypedParameter.From("EndOfRespins"))
                   .InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// Registration names for the two action providers; private because only this module
        /// resolves them.
        /// </summary>
        private static class ActionProviders
        {
            public const string ReSpinStop = "ReSpinStop";
            public const string ReSpinStart = "ReSpinStart";
        }

        /// <summary>
        /// Public so code outside this module can resolve workers by the same names.
        /// </summary>
        public static class Workers
        {
            public const string BeginReSpins = "BeginReSpins";
            public const string ReSpinsRecovery = "ReSpinsRecovery";
            public const string ReSpinStartSpin = "ReSpinStartSpin";
            public const string ReSpinStopSpin = "ReSpinStopSpin";
            public const string ReSpins = "ReSpins";
            public const string EndOfReSpins = "EndOfReSpins";
            public const string ReSpinStopSpinWithFooterUpdate = "ReSpinStopSpinWithFooterUpdate";
            public const string ReSpinStartSpinWithFooterUpdate = "ReSpinStartSpinWithFooterUpdate";
        }
    }
}
