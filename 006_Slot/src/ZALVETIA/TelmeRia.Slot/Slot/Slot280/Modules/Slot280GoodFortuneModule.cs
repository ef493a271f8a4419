/*
 * Registers the Slot280 Good Fortune controller and worker, and attaches the worker to the game
 * state machine through a WorkerStateMachineController exposed as IStateMachineStateController,
 * each as one instance per lifetime scope.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot280.GoodFortune;

namespace TelmeRia.Slot.Slot.Slot280.Modules
{
    public class Slot280GoodFortuneModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder
                .RegisterType<Slot280GoodFortuneController>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot280GoodFortuneWorker>()
                .Named<IWorker>(Workers.GoodFortune)
                .InstancePerLifetimeScope();

            // The controller receives the worker resolved by the name "GoodFortune" and the same
            // text as its string parameter. Using the Workers constant for both keeps the key and
            // the string identical.
            builder
                .RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.GoodFortune))
                .WithParameter(new TypedParameter(typeof(string), Workers.GoodFortune))
                .InstancePerLifetimeScope();
        }

        private class Workers
        {
            /// <summary>
            /// nameof gives the value "GoodFortune".
            /// </summary>
            public const string GoodFortune = nameof(GoodFortune);
        }
    }
}
