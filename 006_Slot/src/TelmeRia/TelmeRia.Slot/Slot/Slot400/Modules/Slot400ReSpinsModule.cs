/*
 * Registers the re-spin feature's services, workers and state-machine hooks with an Autofac
 * container, combining types from the Slot336 and Slot320 namespaces with Slot400-specific ones.
 * Two parallel chains, one under "Regular" keys and one under "Red" keys, each link an icon
 * movement controller, a sticky icon controller, a sticky icon processor, two colour re-spin
 * processors, a fly-icons controller and an end-of-re-spin collection controller. Named keys keep
 * the two chains apart. Workers built from these services are bound to state-machine transitions
 * and states, so the container, not explicit calls, decides when each one runs. Almost every
 * registration is per lifetime scope, so every consumer that resolves the same key inside one
 * scope shares one instance and its state.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SingleStructure;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.TopTapesReplacer;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot320.Response;
using TelmeRia.Slot.Slot.Slot336.CashIcons;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.Features.Jackpots.Worker;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Counter;
using TelmeRia.Slot.Slot.Slot336.ReSpin.GameField;
using TelmeRia.Slot.Slot.Slot336.ReSpin.IconMovement;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Processors;
using TelmeRia.Slot.Slot.Slot336.ReSpin.SlotActionProviders;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Workers;
using TelmeRia.Slot.Slot.Slot336.Sticky;
using TelmeRia.Slot.Slot.Slot400.ActionProviders;
using TelmeRia.Slot.Slot.Slot400.Config;
using TelmeRia.Slot.Slot.Slot400.FakeReels;
using TelmeRia.Slot.Slot.Slot400.Features.ReSpins.Controllers;
using TelmeRia.Slot.Slot.Slot400.Features.Jackpot;
using TelmeRia.Slot.Slot.Slot400.Features.ReSpins;
using TelmeRia.Slot.Slot.Slot400.Features.ReSpins.FlyControl;
using TelmeRia.Slot.Slot.Slot400.Features.ReSpins.Popups;
using TelmeRia.Slot.Slot.Slot400.Features.ReSpins.Processors;
using TelmeRia.Slot.Slot.Slot336.Providers;
using TelmeRia.Slot.Slot.Slot336.Providers.PayTable;
using TelmeRia.Slot.Slot.Slot336.Providers.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot336.ReSpin;
using Autofac.Core;
using TelmeRia.Shared.Popups;

namespace TelmeRia.Slot.Slot.Slot400.Modules
{
    /// <summary>
    /// Autofac module; adding it to a builder with RegisterModule makes Autofac call Load with that
    /// builder.
    /// </summary>
    public class Slot400ReSpinsModule : Module
    {
        /// <summary>
        /// Several services are registered more than once: the re-spin processors, the chip value
        /// collections, and the transition and state controllers. For these, the order of the calls
        /// below sets the order a collection resolve returns them in. A single resolve returns the
        /// one registered last.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            RegisterRegularReSpins(builder);
            RegisterRedReSpins(builder);
            RegisterReSpinCounters(builder);
            RegisterGameFields(builder);

            // Each registration from here to the top-tapes replacer exposes either the concrete
            // type or one interface, with one instance per lifetime scope that every consumer in
            // that scope shares.
            builder.RegisterType<Slot336ReSpinConfig>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot320MovedPositionViewReelsSwitcher>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot336MaasReSpinProvider>()
                .As<ISlot336MaasReSpinProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot336ReSpinReelStateController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot336StickyIconsProvider>()
                .InstancePerLifetimeScope();

            // Both re-spin action providers take the IReelSoundModel registered under the name
            // "FreeSpinsSounds", not the one a plain resolve would give. They are keyed by the
            // ActionProviders constants so the two SlotActionWorkers in RegisterWorkers can select
            // them by name.
            builder.RegisterType<Slot400ReSpinSlotStartActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.ReSpinStart)
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336ReSpinSlotStopActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.ReSpinStop)
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot336PositionsProvider>()
                .As<ISlot336PositionsProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot400BigMeowSocialJackpotToggleController>()
                .InstancePerLifetimeScope();

            // Slot400TopTapesReplacer is exposed only as IMultiEngineTopTapesReplacer, and the
            // delegate below resolves it through that interface.
            builder.RegisterType<Slot400TopTapesReplacer>()
                .As<IMultiEngineTopTapesReplacer>()
                .InstancePerLifetimeScope();
            // A delegate is used because the worker takes the RegularIcons property of
            // Slot400IconsConfig rather than a whole service. Both dependencies are resolved the
            // first time this worker is requested in a scope, and the resolve throws if
            // Slot400IconsConfig is not registered in the container. The EndOfReSpins composite
            // looks the worker up by this name.
            builder.Register(c => new MultiEngineTopTapesReplacerWorker(c.Resolve<IMultiEngineTopTapesReplacer>(),
                    c.Resolve<Slot400IconsConfig>().RegularIcons))
                .Named<IWorker>("MultiEngineTopTapesReplacer")
                .InstancePerLifetimeScope();

            RegisterReSpinPopups(builder);
            RegisterCashIcons(builder);
            RegisterWorkers(builder);
        }

        /// <summary>
        /// Six counters of one type, distinguished only by the string handed to their constructor
        /// through TypedParameter. All six are exposed as ISlot336ReSpinCounter, so resolving
        /// IEnumerable&lt;ISlot336ReSpinCounter&gt; yields all six in registration order, while a
        /// single resolve yields only the "red_green_1" one.
        /// </summary>
        private void RegisterReSpinCounters(ContainerBuilder builder)
        {
            builder.RegisterType<Slot336ReSpinCounter>()
                .WithParameter(new TypedParameter(typeof(string), "blue_0"))
                .As<ISlot336ReSpinCounter>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336ReSpinCounter>()
                .WithParameter(new TypedParameter(typeof(string), "green_0"))
                .As<ISlot336ReSpinCounter>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336ReSpinCounter>()
                .WithParameter(new TypedParameter(typeof(string), "red_blue_0"))
                .As<ISlot336ReSpinCounter>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336ReSpinCounter>()
                .WithParameter(new TypedParameter(typeof(string), "red_blue_1"))
                .As<ISlot336ReSpinCounter>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336ReSpinCounter>()
                .WithParameter(new TypedParameter(typeof(string), "red_green_0"))
                .As<ISlot336ReSpinCounter>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336ReSpinCounter>()
                .WithParameter(new TypedParameter(typeof(string), "red_green_1"))
                .As<ISlot336ReSpinCounter>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot336ReSpinCounterController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot336ReSpinCounterProvider>()
                .As<ISlot336ReSpinCounterProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot336ReSpinCounterComponent>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// The two game fields follow the same pattern as the counters: a collection resolve of
        /// ISlot336GameField yields "left" then "right", and a single resolve yields only "right".
        /// </summary>
        private void RegisterGameFields(ContainerBuilder builder)
        {
            builder.RegisterType<Slot336GameField>()
                .WithParameter(new TypedParameter(typeof(string), "left"))
                .As<ISlot336GameField>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336GameField>()
                .WithParameter(new TypedParameter(typeof(string), "right"))
                .As<ISlot336GameField>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot336GameFieldController>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Each red step receives the previous one by name. As a result, the movement controller,
        /// the sticky controller and every consumer of "ReSpinRedSticky" within a scope work on the
        /// same instances and never on the regular chain's.
        /// </summary>
        private void RegisterRedReSpins(ContainerBuilder builder)
        {
            // Takes the same int value, 70, as the regular movement controller; only the holder
            // string and the controller type differ.
            builder.RegisterType<Slot336RedReSpinReelsAreaIconMovementController>()
                .WithParameter(new TypedParameter(typeof(string), "sticky_holder_red"))
                .WithParameter(new TypedParameter(typeof(int), 70))
                .Named<IIconMovementController>("ReSpinRedMovement")
                .InstancePerLifetimeScope();
            // StickyIconController is also registered under "ReSpinRegularSticky". This ForNamed
            // parameter is what ties this copy to the red movement controller.
            builder.RegisterType<StickyIconController>()
                .Named<IStickyIconController>("ReSpinRedSticky")
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>("ReSpinRedMovement"))
                .InstancePerLifetimeScope();

            // The sticky processor is keyed by name so that both red re-spin processors below
            // receive this one instance.
            builder.RegisterType<Slot336StickyIconProcessor>()
                .Named<ISlot336StickyIconProcessor>("ReSpinRedStickyProcessor")
                .WithParameter(ResolvedParameter.ForNamed<IStickyIconController>("ReSpinRedSticky"))
                .InstancePerLifetimeScope();
            // RED and GREEN_RED share one sticky icon processor and differ by their type and their
            // string argument. Together with BLUE and GREEN they make four ISlot336ReSpinProcessor
            // registrations, and a single resolve returns GREEN_RED because the red chain is
            // registered after the regular one.
            builder.RegisterType<Slot400RedReSpinProcessor>()
                .WithParameter(new TypedParameter(typeof(string), "RED"))
                .WithParameter(ResolvedParameter.ForNamed<ISlot336StickyIconProcessor>("ReSpinRedStickyProcessor"))
                .As<ISlot336ReSpinProcessor>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot400GreenRedReSpinProcessor>()
                .WithParameter(new TypedParameter(typeof(string), "GREEN_RED"))
                .WithParameter(ResolvedParameter.ForNamed<ISlot336StickyIconProcessor>("ReSpinRedStickyProcessor"))
                .As<ISlot336ReSpinProcessor>()
                .InstancePerLifetimeScope();

            // Bound to the red sticky controller. The collection controller below receives it by
            // name, so it gets the same sticky and fly instances the red processors use.
            builder.RegisterType<Slot400FlyIconsController>()
                .WithParameter(ResolvedParameter.ForNamed<IStickyIconController>("ReSpinRedSticky"))
                .Named<ISlot400FlyIconsController>("ReSpinRedFlyController")
                .InstancePerLifetimeScope();

            // Tagged "red". Load registers the regular chain first, so this is the later of the
            // two ISlot336ChipsValueCollection registrations and the one a single resolve returns.
            builder.RegisterType<Slot400EndOfReSpinCollectionController>()
                .WithParameter(ResolvedParameter.ForNamed<IStickyIconController>("ReSpinRedSticky"))
                .WithParameter(ResolvedParameter.ForNamed<ISlot400FlyIconsController>("ReSpinRedFlyController"))
                .WithParameter(new TypedParameter(typeof(string), "red"))
                .As<ISlot336ChipsValueCollection>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Mirrors RegisterRedReSpins with "Regular" keys, a plain ReelsAreaIconMovementController
        /// and the BLUE and GREEN processors. The recovery worker in RegisterWorkers also takes
        /// "ReSpinRegularSticky", so recovery goes through this chain's sticky controller, not the
        /// red one.
        /// </summary>
        private void RegisterRegularReSpins(ContainerBuilder builder)
        {
            builder.RegisterType<ReelsAreaIconMovementController>()
                .WithParameter(new TypedParameter(typeof(string), "sticky_holder"))
                .WithParameter(new TypedParameter(typeof(int), 70))
                .Named<IIconMovementController>("ReSpinRegularMovement")
                .InstancePerLifetimeScope();
            builder.RegisterType<StickyIconController>()
                .Named<IStickyIconController>("ReSpinRegularSticky")
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>("ReSpinRegularMovement"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot336StickyIconProcessor>()
                .Named<ISlot336StickyIconProcessor>("ReSpinRegularStickyProcessor")
                .WithParameter(ResolvedParameter.ForNamed<IStickyIconController>("ReSpinRegularSticky"))
                .InstancePerLifetimeScope();
            // BLUE and GREEN share "ReSpinRegularStickyProcessor", in the same way RED and
            // GREEN_RED share the red one.
            builder.RegisterType<Slot336BlueReSpinProcessor>()
                .WithParameter(new TypedParameter(typeof(string), "BLUE"))
                .WithParameter(ResolvedParameter.ForNamed<ISlot336StickyIconProcessor>("ReSpinRegularStickyProcessor"))
                .As<ISlot336ReSpinProcessor>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336GreenReSpinProcessor>()
                .WithParameter(new TypedParameter(typeof(string), "GREEN"))
                .WithParameter(ResolvedParameter.ForNamed<ISlot336StickyIconProcessor>("ReSpinRegularStickyProcessor"))
                .As<ISlot336ReSpinProcessor>()
                .InstancePerLifetimeScope();

            // This fly controller is separate from the red one because it takes the regular sticky
            // controller and has its own key.
            builder.RegisterType<Slot400FlyIconsController>()
                .WithParameter(ResolvedParameter.ForNamed<IStickyIconController>("ReSpinRegularSticky"))
                .Named<ISlot400FlyIconsController>("ReSpinRegularFlyController")
                .InstancePerLifetimeScope();

            // Tagged "regular". It is registered before the red controller, so a collection
            // resolve lists it first.
            builder.RegisterType<Slot400EndOfReSpinCollectionController>()
                .WithParameter(ResolvedParameter.ForNamed<IStickyIconController>("ReSpinRegularSticky"))
                .WithParameter(ResolvedParameter.ForNamed<ISlot400FlyIconsController>("ReSpinRegularFlyController"))
                .WithParameter(new TypedParameter(typeof(string), "regular"))
                .As<ISlot336ChipsValueCollection>();
        }

        private void RegisterReSpinPopups(ContainerBuilder builder)
        {
            // ExternallyOwned means the container never disposes the instances it creates of this
            // type. With no lifetime call, every resolve creates a new instance, and the type can
            // only be requested by its class.
            builder.RegisterType<Slot400SingleStructureReSpinsStartPopupAutoButtonCloseController>()
                .ExternallyOwned();

            // Provided wherever IReSpinsStartPopupController is requested.
            builder.RegisterType<Slot400SingleStructureReSpinsAutoButtonCloseController>()
                .As<IReSpinsStartPopupController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<CollapsingWinEndReSpinsPopupDataProvider>()
                .As<IEndReSpinsPopupDataProvider>()
                .InstancePerLifetimeScope();

            // Adds the registrations of another module, configured with
            // PopupClosingStructureType.AutoCloseWithButton, to this same builder. Any service it
            // registers again would, for single resolves, override an earlier registration here.
            builder.RegisterModule(new SingleStructureReSpinsEndPopupModule(PopupClosingStructureType.AutoCloseWithButton));
        }

        /// <summary>
        /// Cash icon services. The controller is exposed as the closed generic
        /// ICashIconsController&lt;CashIconItem&gt;, so only requests for exactly that item type
        /// receive it.
        /// </summary>
        private void RegisterCashIcons(ContainerBuilder builder)
        {
            builder.RegisterType<Slot336CashIconsComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336CashIconsController>()
                .As<ICashIconsController<CashIconItem>>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot336ChipsValueProvider>()
                .As<ISlot336ChipsValueProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot336MaasPayTableProvider>()
                .As<ISlot336MaasPayTableProvider>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Each WorkerTransitionController pairs one worker with a TransitionIndex built from a
        /// transition type plus its from and to state names. Each WorkerStateMachineController
        /// pairs a worker with a state name. Many registrations share ITransitionController and
        /// IStateMachineStateController, so only a collection resolve sees all of them.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            // One instance per scope, shared by the composite below and by the two transitions
            // that run it directly.
            builder.RegisterType<Slot400BeginReSpinsWorker>()
                .Named<IWorker>(Workers.BeginReSpins)
                .InstancePerLifetimeScope();
            // The recovery worker's IStickyIconController parameter is filled from the regular
            // chain.
            builder.RegisterType<Slot400ReSpinsRecoveryWorker>()
                .Named<IWorker>(Workers.ReSpinsRecovery)
                .WithParameter(ResolvedParameter.ForNamed<IStickyIconController>("ReSpinRegularSticky"))
                .InstancePerLifetimeScope();

            // The delegate runs the first time the worker is requested in a scope.
            // "ResetSubstitutions" and "UpdateProgression" are looked up by literal names and must
            // be registered as named IWorker somewhere in the container, or the resolve throws.
            // The composite is built with ResetSubstitutions, UpdateProgression and BeginReSpins
            // in that order.
            builder.Register(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>("ResetSubstitutions"),
                    c.ResolveNamed<IWorker>("UpdateProgression"),
                    c.ResolveNamed<IWorker>(Workers.BeginReSpins)
                ))
                .Named<IWorker>("UpdateProgressionAndBeginReSpins")
                .InstancePerLifetimeScope();

            // Only entry from Stop runs the reset and progression update before BeginReSpins.
            // Entry from ScatIconCollectAll or ExtraWin into BeginRespins runs BeginReSpins alone.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("UpdateProgressionAndBeginReSpins"))
                .WithParameter(
                    new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<StopToBeginRespins<SpinResponse>>("Stop", "BeginRespins")))
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BeginReSpins))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<StopToBeginRespins<SpinResponse>>("ScatIconCollectAll", "BeginRespins")))
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BeginReSpins))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<StopToBeginRespins<SpinResponse>>("ExtraWin", "BeginRespins")))
                .InstancePerLifetimeScope();

            // Binds the recovery worker to the state named "RespinsRecovery".
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinsRecovery))
                .WithParameter(new TypedParameter(typeof(string), "RespinsRecovery"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // One stop worker serves both transitions that leave Stop, one into Respins and one
            // into EndOfRespins. Only the transition type and target state name differ between
            // them.
            builder.RegisterType<Slot336ReSpinStopWorker>()
                .Named<IWorker>(Workers.ReSpins)
                .InstancePerLifetimeScope();
            // Calling InstancePerLifetimeScope before WithParameter configures the same
            // registration as calling it last, because the fluent calls all act on one
            // registration.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>().InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpins))
                .WithParameter(
                    new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<StopToRespins<SpinResponse>>("Stop", "Respins")));
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>().InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpins))
                .WithParameter(
                    new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<StopToEndRespins<SpinResponse>>("Stop", "EndOfRespins")));

            // The two SlotActionWorkers differ only in which named action provider they receive.
            // These names must match the ones used when the providers were registered in Load.
            builder.RegisterType<SlotActionWorker>()
                .Named<IWorker>(Workers.ReSpinStopSpin)
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.ReSpinStop))
                .InstancePerLifetimeScope();
            builder.RegisterType<SlotActionWorker>()
                .Named<IWorker>(Workers.ReSpinStartSpin)
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.ReSpinStart))
                .InstancePerLifetimeScope();

            // Places the start-spin action between two resolves of the worker named
            // "Footer_UpdateState_ToBusyStop". That name must be registered as a named IWorker
            // elsewhere, or building this composite throws.
            builder.Register(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
                    c.ResolveNamed<IWorker>(Workers.ReSpinStartSpin),
                    c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop")
                ))
                .Named<IWorker>(Workers.ReSpinStartSpinWithFooterUpdate)
                .InstancePerLifetimeScope();
            // Same wrapping as above, applied to the stop-spin action.
            builder.Register(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
                    c.ResolveNamed<IWorker>(Workers.ReSpinStopSpin),
                    c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop")
                ))
                .Named<IWorker>(Workers.ReSpinStopSpinWithFooterUpdate)
                .InstancePerLifetimeScope();

            // Leaving Respins for MakeRequest runs the start-spin sequence with footer updates.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>().InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStartSpinWithFooterUpdate))
                .WithParameter(
                    new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<RespinsToMakeRequest>("Respins", "MakeRequest")));
            // Both MakeRequestToStopRespins and MakeRequestToEndRespins are indexed from
            // MakeRequest to Stop, and both run the stop-spin sequence with footer updates.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>().InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStopSpinWithFooterUpdate))
                .WithParameter(
                    new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<MakeRequestToStopRespins<SpinResponse>>("MakeRequest", "Stop")));
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>().InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStopSpinWithFooterUpdate))
                .WithParameter(
                    new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<MakeRequestToEndRespins<SpinResponse>>("MakeRequest", "Stop")));

            // Resolved by concrete type in the EndOfReSpins composite, so it needs no interface or
            // name.
            builder.RegisterType<Slot400EndOfReSpinsWorker>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot336ProcessAllJackpotsWorker>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot400ProcessSocialJackpotWorker>()
                .InstancePerLifetimeScope();

            // When the composite runs, the social jackpot worker is listed first, then the
            // end-of-re-spins worker, then the top-tapes replacer worker registered in Load.
            builder.Register(c => new CompositeSequenceWorker(
                    c.Resolve<Slot400ProcessSocialJackpotWorker>(),
                    c.Resolve<Slot400EndOfReSpinsWorker>(),
                    c.ResolveNamed<IWorker>("MultiEngineTopTapesReplacer")
                ))
                .Named<IWorker>(Workers.EndOfReSpins)
                .InstancePerLifetimeScope();

            // Binds the end composite to the state named "EndOfRespins", which is also the target
            // of the Stop to EndOfRespins transition above.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndOfReSpins))
                .WithParameter(new TypedParameter(typeof(string), "EndOfRespins"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Within this module, ActionProviders refers to this nested class, not to the imported
        /// namespace with the same final segment, because C# finds nested types before namespaces
        /// brought in by using directives. These are the keys that link Named to ForNamed for the
        /// action providers.
        /// </summary>
        private static class ActionProviders
        {
            public const string ReSpinStop = "ReSpinStop";
            public const string ReSpinStart = "ReSpinStart";
        }

        /// <summary>
        /// Keys for named IWorker registrations. Autofac checks that Named and ResolveNamed match
        /// only at resolve time, so a mismatch shows up as a resolution failure. Some lookups above
        /// pass the same text as string literals instead of these constants.
        /// </summary>
        private static class Workers
        {
            public const string BeginReSpins = "BeginReSpins";
            public const string ReSpinsRecovery = "ReSpinsRecovery";
            public const string ReSpinStartSpin = "ReSpinStartSpin";
            public const string ReSpinStopSpin = "ReSpinStopSpin";
            public const string ReSpins = "ReSpins";
            public const string EndOfReSpins = "EndOfReSpins";
            public const string UpdateProgression = "UpdateProgression";
            public const string ResetSubstitutions = "ResetSubstitutions";
            public const string UpdateProgressionAndBeginReSpins = "UpdateProgressionAndBeginReSpins";
            public const string ReSpinStopSpinWithFooterUpdate = "ReSpinStopSpinWithFooterUpdate";
            public const string ReSpinStartSpinWithFooterUpdate = "ReSpinStartSpinWithFooterUpdate";
        }
    }
}
