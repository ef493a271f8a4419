/*
 * Wires the respins flow into Autofac. Five CommonReSpinsWorker variants, each closed over a
 * different processor interface, are registered under the string names in Workers. Six transition
 * controllers each take one of those workers by name and pair it with a TransitionIndex built from
 * a transition type and its source and target state names. The states run BeginRespins, Respins,
 * MakeRequest, Stop and EndOfRespins, and InitGame leads to RespinsRecovery.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot252.Transitions;
using TelmeRia.Slot.RespinsSlot.Transitions;

namespace TelmeRia.Slot.Slot.Slot409.Module
{
    public class Slot409ReSpinsCommonModule: Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            RegisterCommonWorkers(builder);
        }

        private void RegisterCommonWorkers(ContainerBuilder builder)
        {
            // Each worker is found only by its Workers constant, and the
            // ResolvedParameter.ForNamed lookups below use the same constant, so renaming a value
            // stays consistent. If two registrations share one name, a single named resolution
            // gets the later one.
            builder.RegisterType<CommonReSpinsWorker<IBeginReSpinsProcessor>>().Named<IWorker>(Workers.BeginReSpins).InstancePerLifetimeScope();
            builder.RegisterType<CommonReSpinsWorker<IReSpinsProcessor>>().Named<IWorker>(Workers.RespinProcess).InstancePerLifetimeScope();
            builder.RegisterType<CommonReSpinsWorker<IEndReSpinsProcessor>>().Named<IWorker>(Workers.EndReSpins).InstancePerLifetimeScope();
            builder.RegisterType<CommonReSpinsWorker<IReSpinsPreProcessor>>().Named<IWorker>(Workers.RespinPreProcess).InstancePerLifetimeScope();
            builder.RegisterType<CommonReSpinsWorker<IRecoveryReSpinsProcessor>>().Named<IWorker>(Workers.RespinsRecovery).InstancePerLifetimeScope();

            // All six controllers are registered as ITransitionController, so resolving a
            // collection of that service returns all of them, while a single resolution returns
            // the last one registered. ForNamed fills the constructor's IWorker parameter, and
            // TypedParameter supplies the TransitionIndex.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BeginReSpins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<BeginRespinsToRespins<SpinResponse>>("BeginRespins", "Respins")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinPreProcess))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<RespinsToMakeRequest>("Respins", "MakeRequest")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinProcess))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRespins<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            // Same worker and same MakeRequest and Stop state names as the registration above;
            // only the transition type, MakeRequestToEndRespins, differs.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinProcess))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToEndRespins<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndReSpins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToEndRespins<SpinResponse>>("Stop", "EndOfRespins")))
                .InstancePerLifetimeScope();

            // Recovery is the only entry starting at InitGame and the only one built with
            // WorkerTransitionFixTokenWorkaroundController instead of WorkerTransitionController.
            builder.RegisterType<WorkerTransitionFixTokenWorkaroundController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinsRecovery))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Slot252InitToRespinsRecoveryTransition<SpinResponse>>("InitGame", "RespinsRecovery")))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// String keys shared by the worker registrations and the named lookups; each value equals
        /// its field name.
        /// </summary>
        public class Workers
        {
            public const string BeginReSpins = "BeginReSpins";
            public const string EndReSpins = "EndReSpins";
            public const string RespinPreProcess = "RespinPreProcess";
            public const string RespinProcess = "RespinProcess";
            public const string RespinsRecovery = "RespinsRecovery";
        }
    }
}
