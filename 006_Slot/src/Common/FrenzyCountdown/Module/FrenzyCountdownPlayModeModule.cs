/*
 * Wires the countdown play mode into Autofac: the play-mode controller, the countdown config,
 * formatter, data and state providers, the countdown controller and a desync controller, one
 * instance each per lifetime scope. Two controllers are auto-activated so they exist as soon as
 * the scope is built, without anything requesting them. The start-timer worker is registered by
 * name and bound to the FrenzyBeforeMakeRequest state through a WorkerStateMachineController.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Config;
using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Controller;
using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Formatter;
using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Panel;
using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Provider;
using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.State;
using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Workers;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using IFrenzyController = TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.IFrenzyPlayModeController;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Module
{
    public class FrenzyCountdownPlayModeModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<FrenzyCountdownPlayModeController>().As<IFrenzyController>().InstancePerLifetimeScope();
            
            RegisterCountdown(builder);
            RegisterCountdownWorkers(builder);
        }

        private void RegisterCountdown(ContainerBuilder builder)
        {
            builder.RegisterType<DefaultFrenzyCountdownConfig>().As<IFrenzyCountdownConfig>()
                .InstancePerLifetimeScope();
            builder.RegisterType<FrenzyDataProvider>().As<IFrenzyDataProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<DefaultFrenzyCountdownFormatter>().As<IFrenzyCountdownFormatter>()
                .InstancePerLifetimeScope();
            builder.RegisterType<FrenzyCountdownStateProvider>().As<IFrenzyStateProvider>()
                .InstancePerLifetimeScope();
            // Registered only as its own type, so consumers inject FrenzyCountdownController
            // directly and share one instance within a scope.
            builder.RegisterType<FrenzyCountdownController>()
                .InstancePerLifetimeScope();
            // AutoActivate builds these when the scope is built; they expose only their own type.
            builder.RegisterType<FrenzyCountdownTimerExpiredController>().AutoActivate().InstancePerLifetimeScope();
            builder.RegisterType<FrenzyCountdownPanelController>().AutoActivate().InstancePerLifetimeScope();
            builder.RegisterType<FrenzyCountdownDesyncController>()
                .As<IFrenzyDesyncController>().InstancePerLifetimeScope();
        }
        
        private void RegisterCountdownWorkers(ContainerBuilder builder)
        {
            builder.RegisterType<FrenzyStartTimerWorker>()
                .Named<IWorker>(Workers.StartFrenzyTimer).InstancePerLifetimeScope();
            // The named parameter selects the start-timer worker, and the typed string parameter
            // supplies the state name, taken with nameof so it equals the enum member name.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.StartFrenzyTimer))
                .WithParameter(TypedParameter.From(nameof(FrenzyMachineStates.FrenzyBeforeMakeRequest)))
                .As<IStateMachineStateController>().InstancePerLifetimeScope();
        }
        
        public static class Workers
        {
            /// <summary>
            /// nameof makes the key equal its own identifier, so registration and resolution use
            /// the same string.
            /// </summary>
            public const string StartFrenzyTimer = nameof(StartFrenzyTimer);
        }
    }
}
