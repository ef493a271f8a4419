/*
 * Wires the Slot354 re-spin feature into Autofac: workers, action providers, sticky and cash icon
 * handling, popups and the controllers the feature uses, with each type registered here resolved
 * once per lifetime scope. Workers and action providers are registered under string names from the
 * nested constant classes. Later registrations pull them in by those names as constructor
 * parameters, so a worker reaches the game's state machine only through a
 * WorkerTransitionController or WorkerStateMachineController that names it. Each transition
 * controller pairs a worker with a TransitionIndex built from a transition type and its source and
 * target state names.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using TelmeRia.Shared.Popups.ReSpins.Modules.Infra;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SingleStructure;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot320.Response;
using TelmeRia.Slot.Slot.Slot336.Providers.PayTable;
using TelmeRia.Slot.Slot.Slot354.Features.IconMovement;
using TelmeRia.Slot.Slot.Slot354.Features.ReSpin;
using TelmeRia.Slot.Slot.Slot354.Features.ReSpin.ActionProviders;
using TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Cash;
using TelmeRia.Slot.Slot.Slot354.Features.ReSpin.RespinWin;
using TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Sticky;
using TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Workers;
using TelmeRia.Slot.Slot.Slot354.Jackpots;
using TelmeRia.Slot.Slot.Slot354.Providers.ReSpin;

namespace TelmeRia.Slot.Slot.Slot354.Module
{
    public class Slot354ReSpinModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The helpers only add registrations, and named workers are looked up when resolved,
            // so their order matters only where two registrations share a service, as with the
            // popup data providers.
            RegisterWorkers(builder);
            RegisterReSpins(builder);
            RegisterReSpinPopups(builder);
            RegisterCashIcons(builder);
            RegisterEndReSpins(builder);

            builder.RegisterType<Slot354RespinWinIconsController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot354ReSpinReelStateController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot354ReSpinCounterController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot354LockedZonesController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot354TopWheelController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot354PositionsProvider>()
                .As<ISlot354PositionsProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot354ScatWheelPrizesProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot320MovedPositionViewReelsSwitcher>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot354EndRespinPrizesAwardController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot354ScatterWheelController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot354JackpotPopupController>()
                .InstancePerLifetimeScope();
        }

        private void RegisterReSpins(ContainerBuilder builder)
        {
            // TypedParameter matches by type, so "sticky_holder" fills the constructor's string
            // parameter and 34 its int parameter. A constructor with two parameters of either type
            // would receive the same value in both.
            builder.RegisterType<Slot354ReelsAreaIconMovementController>()
                .WithParameter(TypedParameter.From("sticky_holder"))
                .WithParameter(TypedParameter.From(34))
                .As<IIconMovementController>()
                .InstancePerLifetimeScope();

            // The name ties this provider to the SlotActionWorker registered for
            // Workers.ReSpinStartSpin. ResolvedParameter supplies the IReelSoundModel registered
            // under "FreeSpinsSounds" rather than the default one.
            builder.RegisterType<Slot354ReSpinSlotStartActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.ReSpinStart)
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();

            // Same pattern as the start provider, consumed by the Workers.ReSpinStopSpin action
            // worker.
            builder.RegisterType<Slot354ReSpinSlotStopActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.ReSpinStop)
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot354ReSpinProcessor>()
                .As<ISlot354ReSpinProcessor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<StickyIconController>()
                .As<IStickyIconController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot354StickyIconProcessor>()
                .As<ISlot354StickyIconProcessor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot354StickyIconProvider>()
                .As<ISlot354StickyIconProvider>()
                .InstancePerLifetimeScope();
        }

        private void RegisterCashIcons(ContainerBuilder builder)
        {
            builder.RegisterType<Slot354CashIconComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot354CashIconController>()
                .As<ICashIconsController<CashIconItem>>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot354ChipsValueProvider>()
                .As<ISlot354ChipsValueProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot336MaasPayTableProvider>()
                .As<ISlot336MaasPayTableProvider>()
                .InstancePerLifetimeScope();
        }

        private void RegisterReSpinPopups(ContainerBuilder builder)
        {
            builder.RegisterModule<ReSpinPopupsCommonModule>();
            // Both popup modules are given the Extended closing structure.
            builder.RegisterModule(new SingleStructureReSpinsStartPopupModule(PopupClosingStructureType.Extended));
            builder.RegisterModule(new SingleStructureReSpinsEndPopupModule(PopupClosingStructureType.Extended));

            // Two registrations share IEndReSpinsPopupDataProvider. A single resolve returns the
            // last one, Slot354EndReSpinsPopupDataProvider, while an IEnumerable resolve returns
            // both in this order.
            builder.RegisterType<CollapsingWinEndReSpinsPopupDataProvider>()
                .As<IEndReSpinsPopupDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot354EndReSpinsPopupDataProvider>()
                .As<IEndReSpinsPopupDataProvider>()
                .InstancePerLifetimeScope();
        }

        private void RegisterEndReSpins(ContainerBuilder builder)
        {
            // Consumed by the Stop-to-EndOfRespins transition controller in RegisterWorkers.
            builder.RegisterType<Slot354EndReSpinsWorker>()
                .Named<IWorker>(Workers.EndOfReSpins)
                .InstancePerLifetimeScope();
        }

        private void RegisterWorkers(ContainerBuilder builder)
        {
            // These two are registered without a name or interface so the lambda below can resolve
            // them by concrete type.
            builder.RegisterType<Slot354BeginRespinIconAnimationWorker>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot354BeginReSpinsWorker>()
                .InstancePerLifetimeScope();

            // The composite receives the icon-animation worker first and the begin-re-spins worker
            // second. Because the registration is per lifetime scope, the Stop and ExtraWin
            // transitions to BeginRespins share one composite within a scope.
            builder.Register(c => new CompositeSequenceWorker(c.Resolve<Slot354BeginRespinIconAnimationWorker>(),
                    c.Resolve<Slot354BeginReSpinsWorker>()))
                .Named<IWorker>(Workers.BeginReSpins)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot354ReSpinsRecoveryWorker>()
                .Named<IWorker>(Workers.ReSpinsRecovery)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot354ReSpinStopWorker>()
                .Named<IWorker>(Workers.ReSpins)
                .InstancePerLifetimeScope();

            // Hands the recovery worker to the state machine under the state name
            // "RespinsRecovery".
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinsRecovery))
                .WithParameter(TypedParameter.From("RespinsRecovery"))
                .InstancePerLifetimeScope();

            // SlotActionWorker is registered twice under different names. The only difference is
            // which named action provider fills its ISlotActionProvider parameter.
            builder.RegisterType<SlotActionWorker>()
                .Named<IWorker>(Workers.ReSpinStartSpin)
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.ReSpinStart))
                .InstancePerLifetimeScope();

            builder.RegisterType<SlotActionWorker>()
                .Named<IWorker>(Workers.ReSpinStopSpin)
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.ReSpinStop))
                .InstancePerLifetimeScope();

            // The footer worker is resolved by name on both sides of the spin worker. If no worker
            // has that name in the container, resolving this composite throws.
            builder.Register(c => new CompositeSequenceWorker(c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
                    c.ResolveNamed<IWorker>(Workers.ReSpinStartSpin),
                    c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop")))
                .Named<IWorker>(Workers.ReSpinStartSpinWithFooterUpdate)
                .InstancePerLifetimeScope();

            builder.Register(c => new CompositeSequenceWorker(c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
                    c.ResolveNamed<IWorker>(Workers.ReSpinStopSpin),
                    c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop")))
                .Named<IWorker>(Workers.ReSpinStopSpinWithFooterUpdate)
                .InstancePerLifetimeScope();

            // Each WorkerTransitionController is added as another ITransitionController, so all of
            // them are available together through an IEnumerable resolve. This one runs the begin
            // composite on the Stop to BeginRespins transition.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>(Workers.BeginReSpins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToBeginRespins<SpinResponse>>("Stop", "BeginRespins")))
                .InstancePerLifetimeScope();

            // Calling InstancePerLifetimeScope before WithParameter has the same effect as calling
            // it last.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>(Workers.ReSpins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToRespins<SpinResponse>>("Stop", "Respins")));

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>(Workers.EndOfReSpins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToEndRespins<SpinResponse>>("Stop", "EndOfRespins")));

            // Leaving Respins for MakeRequest runs the start-spin action wrapped in footer
            // updates.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStartSpinWithFooterUpdate))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<RespinsToMakeRequest>("Respins", "MakeRequest")));

            // This controller and the next both cover MakeRequest to Stop and share the same stop
            // worker; only the transition type differs.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStopSpinWithFooterUpdate))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRespins<SpinResponse>>("MakeRequest", "Stop")));

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStopSpinWithFooterUpdate))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToEndRespins<SpinResponse>>("MakeRequest", "Stop")));

            // Reuses the begin composite for the ExtraWin state, so begin-re-spins work runs
            // whether re-spins start from Stop or from ExtraWin.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>(Workers.BeginReSpins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToBeginRespins<SpinResponse>>("ExtraWin", "BeginRespins")))
                .InstancePerLifetimeScope();
        }

        private class CompositeWorkers
        {
            public const string ReSpinsEnd = "ReSpinsEnd";
        }

        /// <summary>
        /// These names must match between the provider registrations and the ResolvedParameter
        /// lookups in the action worker registrations. A mismatch compiles but fails at resolve
        /// time.
        /// </summary>
        private static class ActionProviders
        {
            public const string ReSpinStop = "ReSpinStop";
            public const string ReSpinStart = "ReSpinStart";
        }

        /// <summary>
        /// Keys linking each worker registration to the composite or transition that resolves it by
        /// name. Changing one value without the others breaks the lookup at resolve time.
        /// </summary>
        private static class Workers
        {
            public const string BeginReSpins = "BeginReSpins";

            public const string ReSpins = "ReSpins";

            public const string ReSpinsRecovery = "ReSpinsRecovery";

            public const string ReSpinStartSpin = "ReSpinStartSpin";

            public const string ReSpinStopSpin = "ReSpinStopSpin";

            public const string ReSpinStartSpinWithFooterUpdate = "ReSpinStartSpinWithFooterUpdate";

            public const string ReSpinStopSpinWithFooterUpdate = "ReSpinStopSpinWithFooterUpdate";

            public const string EndOfReSpins = "EndOfReSpins";
        }
    }
}
