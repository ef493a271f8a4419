/*
 * Wires the Slot348 free-spins feature into Autofac: popups, the begin and recovery transitions,
 * the walking-icon and free-spin states, and the end-of-free-spins flow. Each worker is first
 * registered under a string key from Workers or CompositeWorkers. It is then looked up by that key
 * and handed to a controller: WorkerTransitionController,
 * WorkerTransitionFixTokenWorkaroundController or WorkerStateMachineController. Transition
 * controllers are tied to a TransitionIndex and state controllers to a state name string. All
 * registrations are one instance per lifetime scope, except the two popup controllers marked
 * ExternallyOwned.
 */
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups.End;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot261.WalkingIcons;
using TelmeRia.Slot.Slot.Slot339.Modules;
using TelmeRia.Slot.Slot.Slot348.FreeSpins;
using TelmeRia.Slot.Slot.Slot348.FreeSpins.Popups;
using TelmeRia.Slot.Slot.Slot348.FreeSpins.Workers;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.StagesBase;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot348.Modules
{
    public class Slot348FreeSpinsModule : Module
    {
        /// <summary>
        /// Keys for the Named&lt;IWorker&gt; registrations; a key must be identical at registration
        /// and at ResolveNamed or ForNamed, or Autofac throws when the consumer is resolved.
        /// </summary>
        private class Workers
        {
            public const string BeginFreeSpins            = "BeginFreeSpins";
            public const string FreeSpins                 = "FreeSpins";
            public const string EndFreeSpins              = "EndFreeSpins";
            public const string StickWalkingIcons         = "StickWalkingIcons";
            public const string AnimateWanderingWild      = "AnimateWanderingWild";
            public const string FreeSpinsRecovery         = "FreeSpinsRecovery";
        }

        /// <summary>
        /// Keys for workers built by combining other named workers rather than registered from a
        /// single type.
        /// </summary>
        private class CompositeWorkers
        {
            public const string EndFreeSpinsFlow    = "EndFreeSpinsFlow";
        }

        /// <summary>
        /// Several registrations below expose ITransitionController or
        /// IStateMachineStateController; Autofac keeps all of them for collection resolution, while
        /// a single Resolve of such a service returns the last one registered.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            RegisterFreeSpinPopups(builder);
            RegisterBeginFreeSpins(builder);
            RegisterWalkingIcons(builder);
            RegisterRecovery(builder);
            RegisterEndOfFreeSpins(builder);

            builder.RegisterType<Slot348ReelsModifier>().InstancePerLifetimeScope();
        }

        private void RegisterFreeSpinPopups(ContainerBuilder builder)
        {
            // Brings in the shared no-win end popup, configured to close with a button like the
            // other popups in this module.
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.CloseWithButton));

            //allows to get controllers
            builder.RegisterType<Slot348FreeSpinsStartPopupAutoCloseWithButtonController>().ExternallyOwned();
            // Consumers asking for IFreeSpinStartPopupController get this controller, one per
            // scope, while the popup controller above is only resolvable by its own type.
            builder.RegisterType<Slot348FreeSpinsStartAutoCloseWithButtonController>().As<IFreeSpinStartPopupController>().InstancePerLifetimeScope();

            // ExternallyOwned means the container will not dispose these instances, and with no
            // lifetime given each resolve creates a new one.
            builder.RegisterType<Slot348FreeSpinsEndWinPopupAutoCloseWithButtonController>().ExternallyOwned();
            builder.RegisterType<Slot348FreeSpinsEndWinAutoCloseWithButtonController>().As<IFreeSpinEndWinPopupController>().InstancePerLifetimeScope();

            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            // The common popup states setup is taken from the Slot339 module rather than a Slot348
            // one.
            builder.RegisterModule<Slot339FreeSpinPopupsCommonStatesSetupModule>();
        }

        private void RegisterBeginFreeSpins(ContainerBuilder builder)
        {
            builder.RegisterType<Slot348BeginFreeSpinsWorker>()
                .Named<IWorker>(Workers.BeginFreeSpins)
                .InstancePerLifetimeScope();

            // The begin worker is wrapped in a one-element CompositeSequenceWorker and bound to
            // the ScatterToFreeSpin transition between the "Scatter" and "FreeSpin" names; the
            // lambda runs once per scope.
            builder.Register(c => new WorkerTransitionController(
                                    new CompositeSequenceWorker(
                                        c.ResolveNamed<IWorker>(Workers.BeginFreeSpins)),
                                    c.Resolve<IStageHolder>(),
                                    TransitionIndex.FromType<ScatterToFreeSpin<SpinResponse>>(
                                        "Scatter",
                                        "FreeSpin")))
                                    .As<ITransitionController>()
                                    .InstancePerLifetimeScope();
        }

        private void RegisterRecovery(ContainerBuilder builder)
        {
            builder.RegisterType<Slot348FreeSpinsRecoveryWorker>()
                   .Named<IWorker>(Workers.FreeSpinsRecovery)
                   .InstancePerLifetimeScope();

            // Autofac picks the constructor itself: ForNamed supplies its IWorker argument with
            // the recovery worker, and TypedParameter supplies the TransitionIndex for InitGame to
            // FreeSpinRecovery.
            builder.RegisterType<WorkerTransitionFixTokenWorkaroundController>()
                    .As<ITransitionController>()
                    .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.FreeSpinsRecovery))
                    .WithParameter(TypedParameter.From(TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>(
                                                    "InitGame",
                                                    "FreeSpinRecovery")))
                    .InstancePerLifetimeScope();
        }

        private void RegisterWalkingIcons(ContainerBuilder builder)
        {
            builder.RegisterType<Slot348StickWalkingIconsWorker>()
                .Named<IWorker>(Workers.StickWalkingIcons)
                .InstancePerLifetimeScope();

            // Binds the stick worker to the state named "StickWalkingIcons"; TypedParameter.From
            // matches by type, so this string fills the constructor's string parameter.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.StickWalkingIcons))
                .WithParameter(TypedParameter.From("StickWalkingIcons"));

            builder.RegisterType<Slot348AnimateWanderingWildWorker>()
                .Named<IWorker>(Workers.AnimateWanderingWild)
                .InstancePerLifetimeScope();

            // Second WorkerStateMachineController registration; each registration is a separate
            // component, so every state gets its own controller instance.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.AnimateWanderingWild))
                .WithParameter(TypedParameter.From("AnimateWanderingWild"));

            builder.RegisterType<Slot348FreeSpinsWorker>()
                   .Named<IWorker>(Workers.FreeSpins)
                   .InstancePerLifetimeScope();

            // The state name is "FreeSpin", singular, matching the target of the Scatter
            // transition, while the worker key is "FreeSpins".
            builder.RegisterType<WorkerStateMachineController>()
                   .As<IStateMachineStateController>()
                   .InstancePerLifetimeScope()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.FreeSpins))
                   .WithParameter(TypedParameter.From("FreeSpin"));

            // IWalkingIconsController resolves to the footer decorator built around the concrete
            // Slot348 controller and the spin-stop footer; the concrete controller is registered
            // below only as itself, so only the decorator is reachable through the interface.
            builder.Register(c => new Slot261BlockFooterDecorator(c.Resolve<Slot348WalkingIconsController>(), c.Resolve<ISpinStopFooter>()))
                .As<IWalkingIconsController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot348WalkingIconsController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MoveWalkingIconsStateController>()
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // Built from the first wild icon's index plus reel and line counts; First() throws
            // InvalidOperationException if WildIcons is empty.
            builder.Register(c => new Slot261RandomWalkingIconsDataProvider(c.Resolve<IGraphicsSlotParams>().WildIcons.First().IconIndex, c.Resolve<IGraphicsSlotParams>().ReelCount, c.Resolve<IGraphicsSlotParams>().LineCount))
                .InstancePerLifetimeScope();

            // Registered only as its own type; like the random provider above, it is reachable
            // only by concrete type.
            builder.RegisterType<Slot348WalkingIconsDataProvider>()
                .InstancePerLifetimeScope();

            // Only this decorator is exposed as IWalkingIconsDataProvider.
            builder.RegisterType<Slot348WalkingIconDataProviderDecorator>()
                .As<IWalkingIconsDataProvider>()
                .InstancePerLifetimeScope();
        }

        private void RegisterEndOfFreeSpins(ContainerBuilder builder)
        {
            builder.RegisterType<Slot348EndFreeSpinsWorker>()
                .Named<IWorker>(Workers.EndFreeSpins)
                .InstancePerLifetimeScope();

            // Lists the footer busy-spin update, the end popup and the end worker, in that order;
            // the first two keys must be registered by another module under exactly these names.
            builder.Register(c => new CompositeSequenceWorker(
                                      c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusySpin"),
                                      c.ResolveNamed<IWorker>("Popup_EndFreeSpins_ShowPopup"),
                                      c.ResolveNamed<IWorker>(Workers.EndFreeSpins)))
                                .Named<IWorker>(CompositeWorkers.EndFreeSpinsFlow)
                                .InstancePerLifetimeScope();

            // Runs the combined end flow when the state machine is in the "EndOfFreeSpins" state.
            builder.RegisterType<WorkerStateMachineController>()
                   .As<IStateMachineStateController>()
                   .InstancePerLifetimeScope()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(CompositeWorkers.EndFreeSpinsFlow))
                   .WithParameter(TypedParameter.From("EndOfFreeSpins"));
        }
    }
}
