/*
 * Autofac module that registers the Slot57 respin wiring, one instance per lifetime scope for each
 * type. The respin worker is registered under a name and gets the sound model keyed
 * "RegularSounds". WorkerTransitionController is then exposed as ITransitionController, built from
 * that named worker and a TransitionIndex for the Respin-to-Stop transition.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotCommon.Slot57.Workers;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot57;
using TelmeRia.Slot.SlotCommon.Slot57.Transitions;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.FluentActions;
using Monosyne.Actions.LifecycleActions;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot57
{
    public class Slot57ExplodeModule : Module
    {
        /// <summary>
        /// This name ties the worker registration to the controller parameter, so both uses have to
        /// match.
        /// </summary>
        private const string ReSpinWorker = "ReSpinWorker";

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Slot57ActionDecoratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot57ReSpinWorker>().Named<IWorker>(ReSpinWorker)
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(ReSpinWorker))
                .WithParameter(TypedParameter
                    .From(TransitionIndex
                        .FromType<RespinToStop<SpinResponse>>("Respin", "Stop")))
                .InstancePerLifetimeScope();
        }
    }
}
