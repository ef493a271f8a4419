/*
 * Wires free-spin behaviour into the container: separate start, retrigger and end popups, a custom
 * free-spin counter, and state-machine transitions and a state that each run a named worker. The
 * MakeRequest-to-Stop transition runs the "SlotStop" worker. Both exits from Stop, to FreeSpin and
 * to EndOfFreeSpins, run the composite "CompositeFreeSpinSlotStop" worker. The EndOfFreeSpins
 * state runs the end-of-free-spins popup worker. Every worker is looked up by a string name, so
 * resolution fails if a name has no registration in the container.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot401.Module
{
    public class Slot401FreeSpinsModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            #region Popups

            // Common
            builder.RegisterModule<FreeSpinPopupsCommonModule>();

            // Separate Popups
            builder.RegisterModule(new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.WithShowAndClosingScatIconAnimation));
            // Unlike the start popup above, the retrigger and no-win end popups use WithShowOnly.
            // The win end popup below closes with the scatter icon animation.
            builder.RegisterModule(new FreeSpinSeparatePopupsReTriggerModule(PopupClosingStructureType.WithShowOnly));
            builder.RegisterModule(
                new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.WithShowAndClosingScatIconAnimation));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.WithShowOnly));

            #endregion

            #region Components

            builder.RegisterModule<CustomFreeSpinsIndicatorModule>();
            // The counter config comes from the Slot390 namespace and is bound as
            // ICustomFreeSpinsIndicatorConfig for the indicator module registered above.
            builder.RegisterType<TelmeRia.Slot.Slot.Slot390.Config.Slot390FreeSpinsCounterConfig>().As<ICustomFreeSpinsIndicatorConfig>().InstancePerLifetimeScope();

            #endregion

            #region State Machine

            // The lambda runs when this named worker is first resolved in a scope. It passes five
            // workers to CompositeSeriesWorker in the listed order: footer to busy, sticky tall
            // wild animation, footer to idle, footer update, and win lines.
            builder.Register(c =>
                       new CompositeSeriesWorker(
                           c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
                           c.ResolveNamed<IWorker>("StickyTallWildIconAnimationWorker"),
                           c.ResolveNamed<IWorker>("Footer_UpdateState_ToIdleSpin"),
                           c.ResolveNamed<IWorker>("UpdateFooterWorker"),
                           c.ResolveNamed<IWorker>("WinLinesWorker")))
                   .Named<IWorker>("CompositeFreeSpinSlotStop")
                   .InstancePerLifetimeScope();

            // Transitions
            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
                   .WithParameter(TypedParameter.From(
                              TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")))
                   .InstancePerLifetimeScope();

            // Several registrations share the ITransitionController service. Autofac returns all
            // of them from a collection resolve but only the last one from a single resolve. Each
            // gets its worker and TransitionIndex as constructor parameters.
            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>("CompositeFreeSpinSlotStop"))
                   .WithParameter(TypedParameter.From(
                              TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin")))
                   .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>("CompositeFreeSpinSlotStop"))
                   .WithParameter(TypedParameter.From(
                              TransitionIndex.FromType<StopToEndFreeSpin<SpinResponse>>("Stop", "EndOfFreeSpins")))
                   .InstancePerLifetimeScope();

            // States
            builder.RegisterType<WorkerStateMachineController>()
                   .As<IStateMachineStateController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>("Popup_EndFreeSpins_ShowPopup"))
                   .WithParameter(TypedParameter.From("EndOfFreeSpins"))
                   .InstancePerLifetimeScope();

            #endregion
        }
    }
}
