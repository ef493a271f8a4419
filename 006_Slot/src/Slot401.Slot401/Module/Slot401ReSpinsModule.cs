/*
 * Wires slot 401's respins into Autofac: the start and stop spin actions, popups, counter, sticky
 * coin, fly, tally and social jackpot services, and the workers the game state machine runs on
 * respin transitions and states. Workers are registered under string names from the nested Workers
 * class and composed into series; transition controllers bind a named worker to a move from one
 * state name to another, and state controllers bind one to a state name. Composite factories
 * resolve their parts by name only when they are first resolved, so registration order here does
 * not matter, but every name they resolve must be registered somewhere in the container.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using TelmeRia.Shared.Popups.ReSpins.Modules.Infra;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SingleStructure;
using TelmeRia.Shared.Slot.Components.CustomReSpinsIndicator;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.SharedSlot.Environment;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot401.ActionProviders;
using TelmeRia.Slot.Slot.Slot401.Features.FlyingCoins;
using TelmeRia.Slot.Slot.Slot401.Features.FlyingCoins.Controller;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.Counter;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.Popups;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins.Controller;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins.Providers;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.Tally;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.Workers;
using TelmeRia.Slot.Slot.Slot401.Features.SocialJackpot;
using TelmeRia.Slot.Slot.Slot401.Workers;

namespace TelmeRia.Slot.Slot.Slot401.Module
{
    public class Slot401ReSpinsModule : Autofac.Module
    {
        protected override void Load( ContainerBuilder builder )
        {
            // Both action providers get the reel sound model registered under FreeSpinsSounds, so
            // respin spins use the free spins reel sounds; the two are told apart only by their
            // names in ActionProviders.
            builder.RegisterType< Slot401ReSpinSlotStartActionProvider >()
                .WithParameter( ResolvedParameter.ForNamed< IReelSoundModel >(
                    nameof( Slot401SlotMachineConfiguration.FreeSpinsSounds )
                ) )
                .Named< ISlotActionProvider >( ActionProviders.ReSpinStart )
                .InstancePerLifetimeScope();

            builder.RegisterType< Slot401ReSpinSlotStopActionProvider >()
                .WithParameter( ResolvedParameter.ForNamed< IReelSoundModel >(
                    nameof( Slot401SlotMachineConfiguration.FreeSpinsSounds )
                ) )
                .Named< ISlotActionProvider >( ActionProviders.ReSpinStop )
                .InstancePerLifetimeScope();


            builder.RegisterType< MultiModeSwitcherInitComponent >().InstancePerLifetimeScope();

            // One switcher instance per scope serves all three types, so code asking for the
            // concrete class, the base or the interface shares the same state.
            builder.RegisterType< DefaultMultiModeSlotSwitcher >()
                .As< DefaultMultiModeSlotSwitcher > ()
                .As< MultiModeSlotSwitcherBase > ()
                .As< IMultiModeSlotSwitcher > ()
                .InstancePerLifetimeScope();


            RegisterReSpinPopups( builder );
            RegisterWorkers( builder );
            RegisterRespinCounter( builder );
            RegisterRespinStickyCoins( builder );
            RegisterFly( builder );
            RegisterSocialJackpot( builder );

            // Tally controller and sticky helper are resolved by their concrete types only.
            builder.RegisterType< Slot401TallyController >().InstancePerLifetimeScope();
            builder.RegisterType< Slot401StickyHelper >().InstancePerLifetimeScope();
        }

        private void RegisterSocialJackpot( ContainerBuilder builder )
        {
            // Social jackpot controller and its data provider, each resolved by its own class with
            // one instance per scope.
            builder.RegisterType< Slot401SocialJackpotController >().InstancePerLifetimeScope();
            builder.RegisterType< Slot401SocialJackpotDataProvider >().InstancePerLifetimeScope();
        }

        private void RegisterFly( ContainerBuilder builder )
        {
            // The fly controller is resolved by its concrete type, one instance per scope.
            builder.RegisterType< Slot401FlyController >().InstancePerLifetimeScope();
        }

        private void RegisterRespinStickyCoins( ContainerBuilder builder )
        {
            // Reel state, sticky coin controller, coin data and cash icon price services for the
            // respins' sticky coins, each resolved by its own class.
            builder.RegisterType< Slot401ReSpinReelStateController >().InstancePerLifetimeScope();
            builder.RegisterType< Slot401StickyCoinController >().InstancePerLifetimeScope();

            builder.RegisterType< Slot401StickyCoinDataProvider >().InstancePerLifetimeScope();
            builder.RegisterType< Slot401CashIconPriceProvider >().InstancePerLifetimeScope();
        }

        private void RegisterRespinCounter( ContainerBuilder builder )
        {
            // Exposed only as ICustomReSpinsIndicatorController, so it is reached through that
            // interface and not by its class.
            builder.RegisterType< Slot401CustomReSpinsIndicatorController >()
                .As< ICustomReSpinsIndicatorController >()
                .InstancePerLifetimeScope();
        }

        private void RegisterReSpinPopups( ContainerBuilder builder )
        {
            // Common respin popup services, then start and end popups with slot 401's closing
            // structure; the end popup's data comes from Slot401EndReSpinsPopupDataProvider.
            builder.RegisterModule< ReSpinPopupsCommonModule >();

            builder.RegisterModule( new SingleStructureReSpinsStartPopupModule(
                PopupClosingStructureType.Slot401
            ) );

            builder.RegisterModule( new SingleStructureReSpinsEndPopupModule(
                PopupClosingStructureType.Slot401
            ) );

            builder.RegisterType<Slot401EndReSpinsPopupDataProvider>()
                .As<IEndReSpinsPopupDataProvider>()
                .InstancePerLifetimeScope();

            // This event stream is what the composite begin-respins worker in RegisterWorkers
            // resolves for its exception logging.
            builder.RegisterType< SharedSlotEventStream >().InstancePerLifetimeScope();
        }

        private void RegisterWorkers( ContainerBuilder builder )
        {
            builder.RegisterType<Slot401BeginReSpinsWorker>()
                .Named<IWorker>(Workers.BeginReSpins)
                .InstancePerLifetimeScope();

            // Slot401BeforeSpinWorker is found under the reveal-initial-icons name, which the
            // composite start spin resolves.
            builder.RegisterType<Slot401BeforeSpinWorker>()
                .Named<IWorker>(Workers.Slot401RevealInitialIconsWorker)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot401AfterStopScatAnimationWorker>()
                .Named<IWorker>( Workers.AfterStopScatAnimationWorker )
                .InstancePerLifetimeScope();

            // Begin-respins sequence, run in series: footer to busy-stop, the sticky tall wild
            // animation only when the IsFreeSpins condition holds, win lines, the scatter
            // animation after stop, then the begin-respins worker. Exceptions go to the event
            // stream logger, and names written as literals are not registered in this module.
            builder.Register< CompositeSeriesWorkerWithEventStreamExceptionLogger >(
                ( c ) =>
                {
                    return new CompositeSeriesWorkerWithEventStreamExceptionLogger(
                        c.Resolve< SharedSlotEventStream >(),
                        c.Resolve< IMachineOpenPopupManager >(),
                        c.Resolve< global::Slots.Common.IEventAggregator >(),
                        c.ResolveNamed< IWorker >( "Footer_UpdateState_ToBusyStop" ),
                        new SingleConditionalWorker(
                            c.ResolveNamed< IWorker >( "StickyTallWildIconAnimationWorker" ),
                            c.Resolve< IConditionProvider >(),
                            "IsFreeSpins" ),
                        c.ResolveNamed< IWorker >( "WinLinesWorker" ),
                        c.ResolveNamed< IWorker >( Workers.AfterStopScatAnimationWorker ),
                        c.ResolveNamed< IWorker >( Workers.BeginReSpins )
                    );
                }
            )
                .Named< IWorker > ( Workers.CompositeBeginReSpins )
                .InstancePerLifetimeScope();

            // Start of each respin: footer to busy-spin, reveal the initial icons, then the start
            // spin action, in that order.
            builder.Register< CompositeSeriesWorker >( ( c ) =>
            {
                return new CompositeSeriesWorker(
                    c.ResolveNamed< IWorker >( "Footer_UpdateState_ToBusySpin" ),
                    c.ResolveNamed< IWorker >( Workers.Slot401RevealInitialIconsWorker ),
                    c.ResolveNamed< IWorker >( Workers.ReSpinStartSpin )
                );
            } )
                .Named< IWorker > ( Workers.CompositeReSpinStartSpin )
                .InstancePerLifetimeScope();

            // End of each respin: footer to busy-spin, the stop spin action, then the after-stop
            // worker.
            builder.Register< CompositeSeriesWorker >( ( c ) =>
            {
                return new CompositeSeriesWorker(
                    c.ResolveNamed< IWorker >( "Footer_UpdateState_ToBusySpin" ),
                    c.ResolveNamed< IWorker >( Workers.ReSpinStopSpin ),
                    c.ResolveNamed< IWorker >( Workers.AfterStopSpinWorker )
                );
            } )
                .Named< IWorker >( Workers.CompositeReSpinStopSpin )
                .InstancePerLifetimeScope();

            // Recovery worker, bound below to the RespinsRecovery state.
            builder.RegisterType< Slot401ReSpinsRecoveryWorker >()
                .Named< IWorker > ( Workers.ReSpinsRecovery )
                .InstancePerLifetimeScope();

            builder.RegisterType< Slot401AfterStopSpinWorker >()
                .Named< IWorker > ( Workers.AfterStopSpinWorker )
                .InstancePerLifetimeScope();

            // Stop to BeginRespins runs the whole begin-respins composite; the constructor's
            // IWorker parameter comes from the named registration and its TransitionIndex from the
            // typed parameter.
            builder.RegisterType< WorkerTransitionController >()
                .WithParameter( ResolvedParameter.ForNamed< IWorker >( Workers.CompositeBeginReSpins ) )
                .As< ITransitionController > ()
                .WithParameter(
                    TypedParameter.From( TransitionIndex.FromType< StopToBeginRespins< SpinResponse > >(
                        "Stop",
                        "BeginRespins" )
                    )
                )
                .InstancePerLifetimeScope();

            // Stop to ExtraWin runs only the footer update worker, which is resolved by name and
            // is not registered in this module.
            builder.RegisterType< WorkerTransitionController >()
                .WithParameter( ResolvedParameter.ForNamed< IWorker >( Workers.UpdateFooterWorker ) )
                .As< ITransitionController >()
                .WithParameter(
                    TypedParameter.From( TransitionIndex.FromType< StopToBeginReSpinsExtraWin< SpinResponse > >(
                        "Stop",
                        "ExtraWin" )
                    )
                )
                .InstancePerLifetimeScope();


            // ExtraWin to BeginRespins runs the same composite as Stop to BeginRespins, so respins
            // begin the same way after an extra win.
            builder.RegisterType< WorkerTransitionController >()
                .WithParameter( ResolvedParameter.ForNamed< IWorker >( Workers.CompositeBeginReSpins ) )
                .As< ITransitionController >()
                .WithParameter(
                    TypedParameter.From( TransitionIndex.FromType< StopToBeginRespins< SpinResponse > >(
                        "ExtraWin",
                        "BeginRespins" )
                    )
                )
                .InstancePerLifetimeScope();


            // The RespinsRecovery state runs the recovery worker; the state name is passed as a
            // string parameter.
            builder.RegisterType< WorkerStateMachineController >()
                .WithParameter( ResolvedParameter.ForNamed< IWorker >( Workers.ReSpinsRecovery ) )
                .As< IStateMachineStateController >()
                .WithParameter( TypedParameter.From( "RespinsRecovery" ) )
                .InstancePerLifetimeScope();

            // The respin stop worker takes the ReSpinStop action provider, while the start spin
            // below is the generic SlotActionWorker with ReSpinStart.
            builder.RegisterType< Slot401ReSpinStopWorker >()
                .WithParameter( ResolvedParameter.ForNamed< ISlotActionProvider >( ActionProviders.ReSpinStop ) )
                .Named< IWorker >( Workers.ReSpinStopSpin )
                .InstancePerLifetimeScope();

            builder.RegisterType< SlotActionWorker >()
                .WithParameter( ResolvedParameter.ForNamed< ISlotActionProvider >( ActionProviders.ReSpinStart ) )
                .Named< IWorker >( Workers.ReSpinStartSpin )
                .InstancePerLifetimeScope();

            // Respins to MakeRequest runs the start composite, so footer, icon reveal and start
            // action play before each respin request.
            builder.RegisterType< WorkerTransitionController >()
                .As< ITransitionController >()
                .InstancePerLifetimeScope()
                .WithParameter(
                    ResolvedParameter.ForNamed< IWorker >( Workers.CompositeReSpinStartSpin )
                )
                .WithParameter(
                    TypedParameter.From< TransitionIndex >(
                        TransitionIndex.FromType< RespinsToMakeRequest >(
                            "Respins",
                            "MakeRequest"
                        )
                    )
                );

            // MakeRequest to Stop runs the stop composite; the end-respins transition type below
            // uses the same state names and the same composite.
            builder.RegisterType< WorkerTransitionController >()
                .As< ITransitionController >()
                .InstancePerLifetimeScope()
                .WithParameter(
                    ResolvedParameter.ForNamed< IWorker >( Workers.CompositeReSpinStopSpin )
                )
                .WithParameter(
                    TypedParameter.From< TransitionIndex >(
                        TransitionIndex.FromType< MakeRequestToStopRespins< SpinResponse > >(
                            "MakeRequest",
                            "Stop"
                        )
                    )
                );

            builder.RegisterType< WorkerTransitionController >()
                .As< ITransitionController >()
                .InstancePerLifetimeScope()
                .WithParameter(
                    ResolvedParameter.ForNamed< IWorker >( Workers.CompositeReSpinStopSpin )
                )
                .WithParameter(
                    TypedParameter.From< TransitionIndex >(
                        TransitionIndex.FromType< MakeRequestToEndRespins< SpinResponse > >(
                            "MakeRequest",
                            "Stop"
                        )
                    )
                );

            // End-of-respins worker, bound below to the EndOfRespins state.
            builder.RegisterType< Slot401EndOfReSpinsWorker >()
                .Named< IWorker >( Workers.EndOfReSpins )
                .InstancePerLifetimeScope();

            builder.RegisterType< WorkerStateMachineController >()
                .WithParameter( ResolvedParameter.ForNamed< IWorker >( Workers.EndOfReSpins ) )
                .As< IStateMachineStateController > ()
                .WithParameter( TypedParameter.From( "EndOfRespins" ) )
                .InstancePerLifetimeScope();
        }


        /// <summary>
        /// Keys used both to register and to resolve the two action providers; since both sides use
        /// these constants they stay in step.
        /// </summary>
        private static class ActionProviders
        {
            public const string ReSpinStop = "ReSpinStop";
            public const string ReSpinStart = "ReSpinStart";
        }

        /// <summary>
        /// Worker keys; Autofac matches the string values, not the field names, so two fields with
        /// the same value would name one registration.
        /// </summary>
        private static class Workers
        {
            public const string BeginReSpins = "BeginReSpins";
            public const string CompositeBeginReSpins = "CompositeBeginReSpins";
            public const string ReSpinsRecovery = "ReSpinsRecovery";
            public const string ReSpinStartSpin = "ReSpinStartSpin";
            public const string ReSpinStopSpin = "ReSpinStopSpin";
            public const string ReSpins = "ReSpins";
            public const string EndOfReSpins = "EndOfReSpins";
            public const string AfterStopScatAnimationWorker = "AfterStopScatAnimationWorker";
            public const string CompositeReSpinStartSpin = "CompositeReSpinStartSpin";
            public const string CompositeReSpinStopSpin = "CompositeReSpinStopSpin";
            public const string AfterStopSpinWorker = "AfterStopSpinWorker";
            public const string Slot401RevealInitialIconsWorker = "Slot401RevealInitialIconsWorker";
            public const string UpdateFooterWorker = "UpdateFooterWorker";

        }
    }
}
