/*
 * Registers slot 277's scatter game with Autofac. The requestor and the two data providers, plus
 * the open-popup and bet workers, are registered once per lifetime scope, and the four popup
 * controllers are registered as externally owned. The "Scatter" state runs a ConditionalWorker
 * that picks between the super and the regular selection popup worker by the IsSuperFreeSpins
 * condition.
 */
using Autofac;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot277.ScatterGame;
using TelmeRia.Slot.Slot.Slot277.ScatterGame.PopupControllers;
using TelmeRia.Slot.Slot.Slot277.ScatterGame.Workers;

namespace TelmeRia.Slot.Slot.Slot277.Modules
{
    /// <summary>
    /// Slot 277's scatter game: its requestor, data and popups' data, its (super) selection popups, which the Scatter
    /// state opens (the super one in super free spins), and the bet workers the free spins' end takes.
    /// </summary>
    public class Slot277ScatterModule : Module
    {
        /// <summary>
        /// The conditional worker is registered under this name, so it is reached only through
        /// ResolveNamed with this key and is not handed out as a plain IWorker.
        /// </summary>
        private const string ScatterWorker = nameof(ScatterWorker);

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot277ScatterGameRequestor>().As<ISlot277ScatterGameRequestor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277ScatterGameDataProvider>().As<ISlot277ScatterGameDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277ScatterGamePopupDataProvider>().InstancePerLifetimeScope();

            // ExternallyOwned stops Autofac from disposing these controllers, so their disposal
            // rests with whoever resolves them. They keep the default per-dependency lifetime, so
            // each resolve gives a new controller.
            builder.RegisterType<Slot277ScatterGamePopupController>().ExternallyOwned();
            builder.RegisterType<Slot277SuperScatterGamePopupController>().ExternallyOwned();
            builder.RegisterType<Slot277ScatterGameSelectionPopupController>().ExternallyOwned();
            builder.RegisterType<Slot277SuperScatterGameSelectionPopupController>().ExternallyOwned();

            builder.RegisterType<Slot277OpenScatterPopupWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277OpenSuperScatterPopupWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277OpenScatterSelectionPopupWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277OpenSuperScatterSelectionPopupWorker>().InstancePerLifetimeScope();
            // The bet workers are registered by concrete type only, so they are resolved by that
            // type.
            builder.RegisterType<Slot277SetAverageBetWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277SetLastBetWorker>().InstancePerLifetimeScope();

            // Built by lambda because ConditionalWorker takes two workers, the condition provider
            // and a condition name. The super selection worker is passed first and the regular one
            // second, with IsSuperFreeSpins as the deciding condition.
            builder.Register(c => new ConditionalWorker(
                    c.Resolve<Slot277OpenSuperScatterSelectionPopupWorker>(),
                    c.Resolve<Slot277OpenScatterSelectionPopupWorker>(),
                    c.Resolve<IConditionProvider>(),
                    Slot277ConditionConstants.IsSuperFreeSpins))
                .Named<IWorker>(ScatterWorker)
                .InstancePerLifetimeScope();

            // Ties the named conditional worker to the "Scatter" state, in the same way the
            // progression module ties its worker to "Progression".
            builder.Register(c => new WorkerStateMachineController(
                    c.ResolveNamed<IWorker>(ScatterWorker),
                    c.Resolve<Slots.Common.StagesBase.IStageHolder>(),
                    "Scatter"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }
    }
}
