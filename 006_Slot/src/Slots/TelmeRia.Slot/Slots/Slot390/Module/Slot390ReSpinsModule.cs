/*
 * Autofac module that wires the respins feature of this slot into the container. It registers the
 * respin popup modules, a set of processors for each respins type, simple and composite workers,
 * controllers and providers. It then attaches composite workers to game states and state
 * transitions through state and transition controllers. Registrations refer to one another by
 * string name, mostly the constants in Workers. Autofac runs the lambdas only at resolve time, so
 * the order of registration inside Load does not matter, but every resolved name must exist in the
 * container when a composite is built.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.ReSpins.Modules.Infra;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SingleStructure;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SingleStructureWithModes;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Components.SkippableToken;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot354.Providers.ReSpin;
using TelmeRia.Slot.Slot.Slot390.ActionProviders;
using TelmeRia.Slot.Slot.Slot390.Conditions;
using TelmeRia.Slot.Slot.Slot390.Icons;
using TelmeRia.Slot.Slot.Slot390.ReSpins;
using TelmeRia.Slot.Slot.Slot390.ReSpins.BlueRespins.Processors;
using TelmeRia.Slot.Slot.Slot390.ReSpins.Controllers;
using TelmeRia.Slot.Slot.Slot390.ReSpins.Multipliers;
using TelmeRia.Slot.Slot.Slot390.Providers.ReSpins;
using TelmeRia.Slot.Slot.Slot390.Workers;

namespace TelmeRia.Slot.Slot.Slot390.Module
{
    /// <summary>
    /// Container module for the respins states; all registrations are InstancePerLifetimeScope, so
    /// each lifetime scope shares one instance per registration between every consumer in that
    /// scope.
    /// </summary>
    public class Slot390ReSpinsModule : Autofac.Module
    {
        /// <summary>
        /// Registers everything in one pass; the helper calls only add registrations, so their
        /// order does not change the resolved objects.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            // Common popup services come first, then the start popup (with modes) and the end
            // popup, both built with the Append closing structure.
            builder.RegisterModule<ReSpinPopupsCommonModule>();
            builder.RegisterModule(new SingleStructureReSpinsStartPopupWithModesModule(PopupClosingStructureType.Append));
            builder.RegisterModule(new SingleStructureReSpinsEndPopupModule(PopupClosingStructureType.Append));

            RegisterActionProviders(builder);
            RegisterProcessors(builder);
            RegisterWorkers(builder);
            RegisterControllers(builder);
            RegisterProviders(builder);

            // Each CommonReSpinsWorker is closed over one processor interface, so the worker name
            // decides which processor stage (recovery, begin, stop, start, end) runs.
            builder
                .RegisterType<CommonReSpinsWorker<IRecoveryReSpinsProcessor>>()
                .Named<IWorker>(Workers.RespinsRecovery)
                .InstancePerLifetimeScope();

            builder
                .RegisterType<CommonReSpinsWorker<IBeginReSpinsProcessor>>()
                .Named<IWorker>(Workers.BeginReSpins)
                .InstancePerLifetimeScope();

            builder
                .RegisterType<CommonReSpinsWorker<IReSpinsProcessor>>()
                .Named<IWorker>(Workers.ReSpinStop)
                .InstancePerLifetimeScope();

            builder
                .RegisterType<CommonReSpinsWorker<IReSpinsPreProcessor>>()
                .Named<IWorker>(Workers.ReSpinStartSpin)
                .InstancePerLifetimeScope();

            builder
                .RegisterType<CommonReSpinsWorker<IEndReSpinsProcessor>>()
                .Named<IWorker>(Workers.EndReSpins)
                .InstancePerLifetimeScope();

            // Entry into respins runs in series: footer to busy-stop, then win-line animation and
            // footer update in parallel, then icon flights, then the begin-respins processors, and
            // finally footer back to idle-spin; the begin processors therefore start only after
            // the win animation and flights complete.
            builder
                .Register(
                    c => new CompositeSeriesWorker(
                        c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
                        new CompositeParallelWorker(
                            c.ResolveNamed<IWorker>("WinLinesAnimationWorker"),
                            c.ResolveNamed<IWorker>("UpdateFooterWorker")),
                        c.ResolveNamed<IWorker>("FlyIconsWorker"),
                        c.ResolveNamed<IWorker>(Workers.BeginReSpins),
                        c.ResolveNamed<IWorker>("Footer_UpdateState_ToIdleSpin"))
                )
                .Named<IWorker>(Workers.BeginReSpinsCompositeWorker)
                .InstancePerLifetimeScope();

            // Recovery brackets the recovery processors between footer busy-spin and idle-spin
            // states, mirroring the begin flow without win animation or icon flights.
            builder
                .Register(
                    c => new CompositeSeriesWorker(
                        c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusySpin"),
                        c.ResolveNamed<IWorker>(Workers.RespinsRecovery),
                        c.ResolveNamed<IWorker>("Footer_UpdateState_ToIdleSpin"))
                )
                .Named<IWorker>(Workers.ReSpinsRecoveryCompositeWorker)
                .InstancePerLifetimeScope();

            // The string Workers.RespinsRecovery serves here as the state name, the same value
            // used as the recovery worker's key, so changing that constant renames both.
            builder
                .RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinsRecoveryCompositeWorker))
                .WithParameter(TypedParameter.From(Workers.RespinsRecovery))
                .InstancePerLifetimeScope();

            // The state name is the literal "BeginRespins", not the Workers.BeginReSpins constant,
            // so the two strings are independent of each other.
            builder
                .RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BeginReSpinsCompositeWorker))
                .WithParameter(TypedParameter.From("BeginRespins"))
                .InstancePerLifetimeScope();

            // Both the IdleRespin state and the RespinsRecovery state lead to MakeRequest through
            // the same start-spin composite, so a respin after recovery starts the same way as a
            // normal one.
            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStartSpinWithFooterUpdate))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<IdleToMakeRequest>(Slot390Constants.IdleRespin, "MakeRequest")))
                .InstancePerLifetimeScope();

            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStartSpinWithFooterUpdate))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<IdleToMakeRequest>(Workers.RespinsRecovery, "MakeRequest")))
                .InstancePerLifetimeScope();

            // Two transition types share the MakeRequest to Stop edge, one for continuing and one
            // for ending respins; both run the same stop composite. Each ITransitionController
            // registration adds one more implementation, so a consumer of the collection receives
            // all of them.
            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinCompositeStop))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRespins<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinCompositeStop))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToEndRespins<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            // End-of-respins state runs the end composite built in RegisterWorkers.
            builder
                .RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndReSpinsCompositeWorker))
                .WithParameter(TypedParameter.From("EndOfRespins"))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers five processors for each of the seven respins types, plus one sticky-icon
        /// processor shared by all of them.
        /// </summary>
        private void RegisterProcessors(ContainerBuilder builder)
        {
            // Each call adds another implementation of the same five interfaces. A consumer of
            // IEnumerable gets seven instances per interface, while a single resolve gets the last
            // one registered (Golf).
            RegisterProcessorsByReSpinType(builder, ReSpinsType.BlueLevels.ToString());
            RegisterProcessorsByReSpinType(builder, ReSpinsType.FruitFrenzy.ToString());
            RegisterProcessorsByReSpinType(builder, ReSpinsType.SecretAgent.ToString());
            RegisterProcessorsByReSpinType(builder, ReSpinsType.Baseball.ToString());
            RegisterProcessorsByReSpinType(builder, ReSpinsType.Circus.ToString());
            RegisterProcessorsByReSpinType(builder, ReSpinsType.Racing.ToString());
            RegisterProcessorsByReSpinType(builder, ReSpinsType.Golf.ToString());


            builder
                .RegisterType<Slot390StickyIconProcessor>()
                .As<ISlot390StickyIconProcessor>()
                .InstancePerLifetimeScope();
        }


        /// <summary>
        /// Names that link worker and action-provider registrations to their consumers; a typo in a
        /// literal used elsewhere in this module would not be caught by the compiler, only at
        /// resolve time.
        /// </summary>
        public class Workers
        {
            /// <summary>
            /// BeginReSpins, EndReSpins, ReSpinStop, ReSpinStartSpin and RespinsRecovery name the
            /// CommonReSpinsWorker stages. ReSpinStop also names the stop action provider, and
            /// RespinsRecovery also names a state.
            /// </summary>
            public const string BeginReSpins = "BeginReSpins";
            public const string EndReSpins = "EndReSpins";
            public const string RespinCompositeStop = "RespinCompositeStop";
            public const string ReSpinStop = "ReSpinStop";
            public const string RespinsRecovery = "RespinsRecovery";
            public const string ReSpinStartSpin = "ReSpinStartSpin";
            public const string ReSpinStartSpinWithFooterUpdate = "ReSpinStartSpinWithFooterUpdate";
            public const string BeginReSpinsCompositeWorker = "BeginReSpinsCompositeWorker";
            public const string ReSpinsRecoveryCompositeWorker = "ReSpinsRecoveryCompositeWorker";
            public const string ReSpinCounterWorker = "ReSpinCounterWorker";
            public const string EndReSpinsCompositeWorker = "EndReSpinsCompositeWorker";
        }

        /// <summary>
        /// The respins type string is passed by TypedParameter, so it matches by type: any string
        /// parameter in these constructors receives the type name, for example "Circus".
        /// </summary>
        private void RegisterProcessorsByReSpinType(ContainerBuilder builder, string reSpinsType)
        {
            builder
                .RegisterType<Slot390BeginRegularReSpinsProcessor>()
                .As<IBeginReSpinsProcessor>()
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From(reSpinsType));

            builder
                .RegisterType<Slot390RegularRecoveryReSpinsProcessor>()
                .As<IRecoveryReSpinsProcessor>()
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From(reSpinsType));

            // The stop processor gets the action provider named by Workers.ReSpinStop and the
            // start processor gets the one named "ReSpinStart", both registered in
            // RegisterActionProviders.
            builder
                .RegisterType<Slot390RegularStopReSpinProcessor>()
                .As<IReSpinsProcessor>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(Workers.ReSpinStop))
                .WithParameter(TypedParameter.From(reSpinsType));

            builder
                .RegisterType<Slot390RegularStartReSpinProcessor>()
                .As<IReSpinsPreProcessor>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>("ReSpinStart"))
                .WithParameter(TypedParameter.From(reSpinsType));

            builder
                .RegisterType<Slot390EndReSpinsProcessor>()
                .As<IEndReSpinsProcessor>()
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From(reSpinsType));
        }

        /// <summary>
        /// Controllers registered as their own types are resolved by class, so consumers must
        /// depend on the concrete type rather than an interface.
        /// </summary>
        private void RegisterControllers(ContainerBuilder builder)
        {
            builder
                .RegisterType<Slot390ReSpinWinIconsController>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot390ReSpinReelsController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot390TopTapesReplacer>()
                .InstancePerLifetimeScope();
            
            //ReSpinCounter
            builder
                .RegisterType<Slot390ReSpinCounterController>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot390LockedRowsController>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot390RespinPrizeCollectorController>()
                .InstancePerLifetimeScope();

            // One instance per scope serves both IIconMovementController and
            // ISlot390IconMovementController, so state set through either interface is visible
            // through the other. The "sticky_holder" string and the value 34 go to the
            // constructor's string and int parameters by type.
            builder
                .RegisterType<Slot390ReelsAreaIconMovementController>()
                .WithParameter(TypedParameter.From("sticky_holder"))
                .WithParameter(TypedParameter.From(34))
                .As<IIconMovementController>()
                .As<ISlot390IconMovementController>()
                .InstancePerLifetimeScope();

            // The shared sticky-icon controller is exposed only through its interface.
            builder
                .RegisterType<StickyIconController>()
                .As<IStickyIconController>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot390StickyJackpotCounterController>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot390FlyMultipliersController>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot390FlyMultipliersController>()
                .InstancePerLifetimeScope();

            // Row multiplier and top wheel controllers are registered as concrete types like the
            // other controllers above.
            builder
                .RegisterType<Slot390RowMultipliersController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot390TopWheelController>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Builds the start, stop and end composites that the transition and state controllers in
        /// Load resolve by name.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            // The counter worker is one instance per scope and is shared by the start and end
            // composites below.
            builder
                .RegisterType<Slot390ReSpinCounterWorker>()
                .Named<IWorker>(Workers.ReSpinCounterWorker)
                .InstancePerLifetimeScope();

            // At spin start the footer switch, counter update and start-spin processors run in
            // parallel, so none of them may rely on another having finished.
            builder
                .Register(
                    c => new CompositeParallelWorker(
                        c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusySpin"),
                        c.ResolveNamed<IWorker>(Workers.ReSpinCounterWorker),
                        c.ResolveNamed<IWorker>(Workers.ReSpinStartSpin))
                )
                .Named<IWorker>(Workers.ReSpinStartSpinWithFooterUpdate)
                .InstancePerLifetimeScope();

            // Stop runs the stop processors first and only then returns the footer to idle-spin.
            builder
                .Register(
                    c => new CompositeSeriesWorker(
                        c.ResolveNamed<IWorker>(Workers.ReSpinStop),
                        c.ResolveNamed<IWorker>("Footer_UpdateState_ToIdleSpin"))
                )
                .Named<IWorker>(Workers.RespinCompositeStop)
                .InstancePerLifetimeScope();

            // End of respins runs in series: counter, end-respins processors, the bowls update,
            // and then footer idle-spin, so the bowls update sees the end processors' results.
            builder
                .Register(
                    c => new CompositeSeriesWorker(
                        c.ResolveNamed<IWorker>(Workers.ReSpinCounterWorker),
                        c.ResolveNamed<IWorker>(Workers.EndReSpins),
                        c.ResolveNamed<IWorker>("UpdateBowlsWorker"),
                        c.ResolveNamed<IWorker>("Footer_UpdateState_ToIdleSpin"))
                )
                .Named<IWorker>(Workers.EndReSpinsCompositeWorker)
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Both providers receive the sound model named "FreeSpinsSounds" for their sound
        /// parameter, so respins reuse the free-spins sounds.
        /// </summary>
        private void RegisterActionProviders(ContainerBuilder builder)
        {
            builder.RegisterType<Slot390ReSpinSlotStartActionProvider>()
                .Named<ISlotActionProvider>("ReSpinStart")
                .WithParameter(ResolvedParameter.ForNamed<Core.Sounds.IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot390ReSpinSlotStopActionProvider>()
                .Named<ISlotActionProvider>(Workers.ReSpinStop)
                .WithParameter(ResolvedParameter.ForNamed<Core.Sounds.IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Providers that the processors and controllers above depend on are registered under their
        /// interfaces, except the skippable token provider, which is registered as itself.
        /// </summary>
        private void RegisterProviders(ContainerBuilder builder)
        {
            builder
                .RegisterType<SlotSkippableTokenProvider>()
                .InstancePerLifetimeScope();

            // Positions come from the Slot354 provider type, registered under its own Slot354
            // interface.
            builder.RegisterType<Slot354PositionsProvider>()
                .As<ISlot354PositionsProvider>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot390StickyIconProvider>()
                .As<ISlot390StickyIconProvider>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot390StickyValueProvider>()
                .As<ISlot390StickyValueProvider>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot390LockedRowsProvider>()
                .As<ISlot390LockedRowsProvider>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot390MultipliesProvider>()
                .As<ISlot390MultipliesProvider>()
                .InstancePerLifetimeScope();
        }
    }
}
