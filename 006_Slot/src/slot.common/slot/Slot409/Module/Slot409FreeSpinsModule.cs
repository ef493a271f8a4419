/*
 * Builds the Slot409 free-spins flow from named workers and binds them to game state machine
 * transitions and to the end-of-free-spins state. Workers are registered under names and then
 * combined into sequence or parallel composites inside registration lambdas. Those lambdas also
 * resolve popup, indicator and footer workers by literal name. Each WorkerTransitionController
 * pairs one worker with a TransitionIndex that names a from-state and a to-state, for example
 * MakeRequest to Stop or Stop to EndOfFreeSpins. Every name resolved here must exist in the built
 * container, or Autofac throws when the controller is resolved.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot409.Action.Workers;
using TelmeRia.Slot.Slot.Slot409.Features.FreeSpins.Workers;
using Slots.Common.StagesBase;
using TelmeRia.Core.Sounds;

namespace TelmeRia.Slot.Slot.Slot409.Module
{
    public class Slot409FreeSpinsModule : Autofac.Module
    {
        #region Worker IDs registered in this module (for external consumers)
        
        /// <summary>
        /// Registered worker IDs from this module.
        /// Use these with ResolveNamed &lt;IWorker&gt;() for resolution.
        /// </summary>
        public static class Workers
        {
            /// <summary>
            /// These constants are used both to register the workers and to look them up in the
            /// lambdas below. Renaming a constant keeps both sides in step, but a hard-coded
            /// literal elsewhere would not follow the change.
            /// </summary>
            public const string BeginFreeSpins = "BeginFreeSpins";
            public const string FreeSpinsRecovery = "FreeSpinsRecovery";
            public const string EndFreeSpins = "EndFreeSpins";
            public const string FreeSpinStop = "FreeSpinStop";
            public const string EndFreeSpinsWithPopup = "EndFreeSpinsWithPopup";
            public const string WinLines = "WinLines";
            public const string UpdateFooterWinLines = "UpdateFooterWinLines";
        }
        
        #endregion
        
        protected override void Load(ContainerBuilder builder)
        {
            // Module: Custom FreeSpins Indicator 
            builder.RegisterModule(new CustomFreeSpinsIndicatorModule());
            // The free-spins counter reuses the Slot390 config class, registered as this scope's
            // ICustomFreeSpinsIndicatorConfig.
            builder.RegisterType<TelmeRia.Slot.Slot.Slot390.Config.Slot390FreeSpinsCounterConfig>().As<ICustomFreeSpinsIndicatorConfig>().InstancePerLifetimeScope();
            
            // FreeSpin popups
            RegisterFreeSpinPopups(builder);

            // Workers registration
            builder
                .RegisterType<Slot409BeginFreeSpinsWorker>()
                .Named<IWorker>(Workers.BeginFreeSpins)
                .InstancePerLifetimeScope();

            // Only the InitGame to FreeSpinRecovery transition below uses this worker, and it runs
            // after the indicator worker.
            builder
                .RegisterType<Slot409FreeSpinsRecoveryWorker>()
                .Named<IWorker>(Workers.FreeSpinsRecovery)
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot409FreeSpinsEndWorker>()
                .Named<IWorker>(Workers.EndFreeSpins)
                .InstancePerLifetimeScope();

            // Stop workers
            builder
                .RegisterType<Slot409FreeSpinStopWorker>()
                .Named<IWorker>(Workers.FreeSpinStop)
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();

            // Within a scope, one WinLines instance is used in two places: alone on Stop to
            // EndOfFreeSpins, and as the second step of UpdateFooterWinLines on Stop to FreeSpin.
            builder
                .RegisterType<Slot409WinLinesWorker>()
                .Named<IWorker>(Workers.WinLines)
                .InstancePerLifetimeScope();

            // Puts the end popup worker, resolved by its literal name, ahead of the end worker in
            // a CompositeSequenceWorker. The EndOfFreeSpins state controller receives this
            // composite.
            builder
                .Register(c =>
                {
                    var popup = c.ResolveNamed<IWorker>("Popup_EndFreeSpins_ShowPopup");
                    var endFreeSpins = c.ResolveNamed<IWorker>(Workers.EndFreeSpins);

                    return new CompositeSequenceWorker(
                        popup,
                        endFreeSpins);
                })
                .Named<IWorker>(Workers.EndFreeSpinsWithPopup)
                .InstancePerLifetimeScope();

            // Only the Stop to FreeSpin transition uses this composite. Stop to EndOfFreeSpins
            // runs WinLines without the footer step.
            builder.Register(
                    c =>
                    {
                        var footerUpdate = c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop");
                        var winLines = c.ResolveNamed<IWorker>(Workers.WinLines);

                        return new CompositeSequenceWorker(
                            footerUpdate,
                            winLines);
                    })
                .Named<IWorker>(Workers.UpdateFooterWinLines)
                .InstancePerLifetimeScope();

            // ScatterToFree transition
            builder
                .Register(c =>
                {
                    // The stage holder is resolved here and passed to the transition controller
                    // together with the worker and the Scatter to FreeSpin index.
                    var stage = c.Resolve<IStageHolder>();

                    // The trigger popup, the indicator and the begin worker go into one
                    // CompositeParallelWorker rather than a sequence.
                    var popup = c.ResolveNamed<IWorker>("Popup_TriggerFreeSpins_ShowPopup");
                    var indicator = c.ResolveNamed<IWorker>("Indicator_Show");
                    
                    // Composite worker with parallel execution
                    var worker = new CompositeParallelWorker(
                        popup,
                        indicator,
                        c.ResolveNamed<IWorker>(Workers.BeginFreeSpins));

                    return new WorkerTransitionController(
                        worker, 
                        stage, 
                        TransitionIndex.FromType<ScatterToFreeSpin<SpinResponse>>("Scatter", "FreeSpin"));
                })
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // FreeSpinRecovery transition
            builder
                .Register(c =>
                {
                    // Entered from InitGame. Unlike the scatter trigger, this path shows no
                    // trigger popup, and it runs the indicator in sequence ahead of the recovery
                    // worker.
                    var stage = c.Resolve<IStageHolder>();

                    var indicator = c.ResolveNamed<IWorker>("Indicator_Show");
                    var freeSpinRecovery = c.ResolveNamed<IWorker>(Workers.FreeSpinsRecovery);

                    var worker = new CompositeSequenceWorker(
                        indicator,
                        freeSpinRecovery);

                    // Several controllers are registered as ITransitionController, each with its
                    // own TransitionIndex. In the RegisterType ones that follow,
                    // ResolvedParameter.ForNamed picks the worker by name, TypedParameter supplies
                    // the index, and Autofac resolves the remaining constructor arguments.
                    return new WorkerTransitionController(
                        worker, 
                        stage, 
                        TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>("InitGame", "FreeSpinRecovery"));
                })
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // Stop to Transition FreeSpin
            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.UpdateFooterWinLines))
                .WithParameter(new TypedParameter(
                    typeof(TransitionIndex),
                    TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin")))
                .InstancePerLifetimeScope();
            
            // Stop to Transition End FreeSpin
            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.WinLines))
                .WithParameter(new TypedParameter(
                    typeof(TransitionIndex),
                    TransitionIndex.FromType<StopToEndFreeSpin<SpinResponse>>("Stop", "EndOfFreeSpins")))
                .InstancePerLifetimeScope();

            // Endfreespin state
            builder
                .RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndFreeSpinsWithPopup))
                .WithParameter(new TypedParameter(typeof(string), "EndOfFreeSpins"))
                .InstancePerLifetimeScope();

            // MakeRequest to Stop transition
            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.FreeSpinStop))
                .WithParameter(new TypedParameter(
                    typeof(TransitionIndex),
                    TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// Registers the free spin popup modules.
        /// e.g., Popup_TriggerFreeSpins_ShowPopup
        /// </summary>
        private void RegisterFreeSpinPopups(ContainerBuilder builder)
        {
            // The shared popup registrations come first. Each of the four separate popup modules
            // takes its own closing structure, and only the retrigger popups skip the close
            // animation.
            builder.RegisterModule<FreeSpinPopupsCommonModule>();

            // Initial trigger popups
            builder.RegisterModule(new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.Sequential));

            // ReTrigger popups
            builder.RegisterModule(new FreeSpinSeparatePopupsReTriggerModule(PopupClosingStructureType.SkipCloseAnimation));

            // End popups with win
            builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.Sequential));

            // End popups without win
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.Sequential));
        }
    }
}
