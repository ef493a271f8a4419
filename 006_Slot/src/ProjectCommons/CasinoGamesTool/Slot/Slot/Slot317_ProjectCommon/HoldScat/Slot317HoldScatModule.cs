/*
 * Registers the hold-scat feature's parts as concrete types, one instance per lifetime scope, adds
 * a walking-icons state-machine behavior, and attaches the hold-scat worker to the state machine.
 * The worker is registered only under a name, and a WorkerStateMachineController receives it
 * through that name together with the string "MoveWalkingIcons".
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Shared.Slot.WorkersInfra;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot317.HoldScat;

namespace TelmeRia.Slot.Slot.Slot317.Modules
{
    internal class Slot317HoldScatModule : Module
    {
        /// <summary>
        /// nameof keeps the key equal to the constant's name, "HoldScat", for both the registration
        /// and the lookup.
        /// </summary>
        private class Workers
        {
            public const string HoldScat = nameof(HoldScat);
        }

        protected override void Load(ContainerBuilder builder)
        {
            builder
                .RegisterType<WalkingIconsStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            // These types are registered as themselves, so other registrations such as the feature
            // controller in the configuration module can resolve them by class.
            builder
                .RegisterType<Slot317HoldScatFeatureComponent>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot317HoldScatRegularEngineProvider>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot317HoldScatIconOperationController>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot317HoldScatMovingCalculator>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot317HoldScatViewReelsRestorer>()
                .InstancePerLifetimeScope();

            // Named-only, so the worker is reachable solely through the ForNamed parameter below.
            builder
                .RegisterType<Slot317HoldScatFeatureWorker>()
                .Named<IWorker>(Workers.HoldScat)
                .InstancePerLifetimeScope();

            builder
                .RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.HoldScat))
                .WithParameter(TypedParameter.From("MoveWalkingIcons"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }
    }
}
