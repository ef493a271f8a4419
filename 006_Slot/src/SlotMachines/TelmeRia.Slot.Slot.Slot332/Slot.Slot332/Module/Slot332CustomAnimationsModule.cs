/*
 * Wires the regular-spin stop flow: a named stop action provider, a named worker for the step from
 * MakeRequest to Stop, and two transition controllers that run that worker. Both controllers share
 * the worker named MakeRequestToStop and differ only in their transition index, one built from the
 * regular-spin transition type and one from the scatter transition type. The worker takes the
 * action provider named by TransitionWildStopActionProvider, not the one registered here as
 * RegularStopActionProvider, so resolving it needs a registration under that name.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.Win;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot332.ActionProvider;
using TelmeRia.Slot.Slot.Slot332.Workers;

namespace TelmeRia.Slot.Slot.Slot332.Module
{
    public class Slot332CustomAnimationsModule : Autofac.Module
    {
        /// <summary>
        /// These strings are the keys for named registrations and lookups, and a name must match
        /// exactly to resolve, so use the constants rather than retyping them.
        /// </summary>
        public const string RegularStopActionProvider = "RegularStopActionProvider";
        public const string MakeRequestToStop = "MakeRequestToStop";
        public const string TransitionWildStopActionProvider = "TransitionWildStopActionProvider";

        protected override void Load(ContainerBuilder builder)
        {
            // No lifetime is set, so Autofac's default applies and each resolve gets a new
            // instance; the sound model it receives is the one registered under the name
            // "RegularSounds".
            builder
                .RegisterType<Slot332RegularStopActionProvider>()
                .Named<ISlotActionProvider>(RegularStopActionProvider)
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"));
            
            //Register worker
            builder
                .RegisterType<Slot332MakeRequestToStopWorker>()
                .Named<IWorker>(MakeRequestToStop)
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(TransitionWildStopActionProvider))
                .InstancePerLifetimeScope();

            // Two registrations share the ITransitionController service, so resolving a single
            // instance returns the last one registered, while resolving
            // IEnumerable<ITransitionController> returns both.
            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(MakeRequestToStop))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(MakeRequestToStop))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
        }
    }
}
