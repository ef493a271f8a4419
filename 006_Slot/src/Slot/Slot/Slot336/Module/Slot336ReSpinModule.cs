/*
 * Wires the re-spin feature into an Autofac container, so it does no game work itself and only
 * decides which concrete types and parameter values each service resolves to. Load groups the
 * registrations into regular and red sticky-icon pipelines, counters, game fields, popups, cash
 * icons and state-machine workers. Named registrations and ResolvedParameter.ForNamed chain the
 * objects into pipelines: movement controller, then sticky controller, then sticky processor, then
 * the re-spin processors, fly controllers and chip collections. Each pipeline object is per
 * lifetime scope, so every consumer in one scope shares the same instance. The worker section
 * binds workers to state-machine transitions and states by state name.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SingleStructure;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.RespinsSlot;
using TelmeRia.Slot.Slot.Slot320.Response;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.Providers;
using TelmeRia.Slot.Slot.Slot336.Providers.ReSpin;
using TelmeRia.Slot.Slot.Slot336.ReSpin;
using TelmeRia.Slot.Slot.Slot336.ReSpin.SlotActionProviders;
using TelmeRia.Slot.Slot.Slot336.Sticky;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Counter;
using TelmeRia.Slot.Slot.Slot336.ReSpin.GameField;
using TelmeRia.Slot.Slot.Slot336.ReSpin.IconMovement;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Processors;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Popups;
using TelmeRia.Slot.Slot.Slot336.CashIcons;
using TelmeRia.Slot.Slot.Slot336.Providers.PayTable;
using TelmeRia.Slot.Slot.Slot336.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Workers;
using TelmeRia.Slot.Slot.Slot336.Features.Jackpots.Worker;

namespace TelmeRia.Slot.Slot.Slot336.Module
{
    public class Slot336ReSpinModule : Autofac.Module
    {
        /// <summary>
        /// Key under which the social jackpot anticipation and item controllers are resolved as
        /// named services; the constructor takes it as given.
        /// </summary>
        private readonly string _socialJackpotConstants;
        public Slot336ReSpinModule(string socialJackpotConstants)
        {
            _socialJackpotConstants = socialJackpotConstants;
        }
        /// <summary>
        /// The helpers register services that overlap, so their order matters. For a service
        /// registered several times, Autofac hands a plain single resolve the last registration and
        /// an IEnumerable resolve all of them in registration order. Because regular re-spins are
        /// registered before red ones, a single ISlot336ChipsValueCollection resolves to the red
        /// collection.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            RegisterRegularReSpins(builder);
            RegisterRedReSpins(builder);
            RegisterReSpinCounters(builder);
            RegisterGameFields(builder);

            // Plain self-registrations, shared per lifetime scope, so every consumer in a scope
            // sees the same config, reel-state and sticky-icon provider state.
            builder.RegisterType<Slot336ReSpinConfig>().InstancePerLifetimeScope();
            builder.RegisterType<Slot320MovedPositionViewReelsSwitcher>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336MaasReSpinProvider>().As<ISlot336MaasReSpinProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336ReSpinReelStateController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336StickyIconsProvider>().InstancePerLifetimeScope();
            
            #region --- RESPIN INIT ACTIONS ---
            // The start provider is registered under a name rather than as ISlotActionProvider, so
            // only the ReSpinStart SlotActionWorker below receives it. Its anticipation controller
            // is the one named by the module's jackpot key, and its sound model is the one named
            // "FreeSpinsSounds".
            builder
                .RegisterType<Slot336ReSpinSlotStartActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.ReSpinStart)
                .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>(_socialJackpotConstants))
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();
            
            // Stop-side counterpart of the start provider. It shares the same named sound model
            // but takes no jackpot anticipation controller, and it feeds the ReSpinStop
            // SlotActionWorker.
            builder
                .RegisterType<Slot336ReSpinSlotStopActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.ReSpinStop)
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();
            
            builder
                .RegisterType<Slot336PositionsProvider>()
                .As<ISlot336PositionsProvider>()
                .InstancePerLifetimeScope();
            #endregion
            
            // Popups, cash icons and workers are registered last. The workers resolve the named
            // action providers and processors above lazily, at activation time, so the order of
            // these calls inside Load is not what makes those lookups succeed.
            RegisterReSpinPopups(builder);
            RegisterCashIcons(builder);
            RegisterWorkers(builder);
        }

        /// <summary>
        /// Six counters share one interface and differ only in the string constructor argument that
        /// TypedParameter supplies. An IEnumerable&lt;ISlot336ReSpinCounter&gt; receives all six in
        /// the order listed, from "blue_0" to "red_green_1", and a single resolve gets only the
        /// "red_green_1" counter.
        /// </summary>
        private void RegisterReSpinCounters(ContainerBuilder builder)
        {
            builder.RegisterType<Slot336ReSpinCounter>()
                .WithParameter(TypedParameter.From<string>("blue_0"))
                .As<ISlot336ReSpinCounter>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336ReSpinCounter>()
                .WithParameter(TypedParameter.From<string>("green_0"))
                .As<ISlot336ReSpinCounter>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336ReSpinCounter>()
                .WithParameter(TypedParameter.From<string>("red_blue_0"))
                .As<ISlot336ReSpinCounter>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336ReSpinCounter>()
                .WithParameter(TypedParameter.From<string>("red_blue_1"))
                .As<ISlot336ReSpinCounter>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336ReSpinCounter>()
                .WithParameter(TypedParameter.From<string>("red_green_0"))
                .As<ISlot336ReSpinCounter>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336ReSpinCounter>()
                .WithParameter(TypedParameter.From<string>("red_green_1"))
                .As<ISlot336ReSpinCounter>()
                .InstancePerLifetimeScope();
            // The controller, provider and component have no constructor arguments supplied here,
            // so the container fills in their dependencies by type, counters included.
            builder.RegisterType<Slot336ReSpinCounterController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336ReSpinCounterProvider>()
                .As<ISlot336ReSpinCounterProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336ReSpinCounterComponent>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Two game-field instances, told apart by the string "left" or "right" that
        /// TypedParameter.From matches to their string constructor parameter. A single
        /// ISlot336GameField resolve returns "right", the later registration.
        /// </summary>
        private void RegisterGameFields(ContainerBuilder builder)
        {
            builder.RegisterType<Slot336GameField>()
                .WithParameter(TypedParameter.From("left"))
                .As<ISlot336GameField>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336GameField>()
                .WithParameter(TypedParameter.From("right"))
                .As<ISlot336GameField>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336GameFieldController>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Red pipeline. Each step is a named registration handed to the next through
        /// ResolvedParameter.ForNamed, so the red objects never mix with the regular ones even when
        /// they share an implementation type. Changing any name here means changing every ForNamed
        /// that refers to it.
        /// </summary>
        private void RegisterRedReSpins(ContainerBuilder builder)
        {
            // The string and int TypedParameters match the constructor's string and int parameters
            // by type, so the constructor must keep exactly one parameter of each type for these
            // values to land correctly.
            builder.RegisterType<Slot336RedReSpinReelsAreaIconMovementController>()
                .WithParameter(new TypedParameter(typeof(string), "sticky_holder_red"))
                .WithParameter(new TypedParameter(typeof(int), 70))
                .Named<IIconMovementController>("ReSpinRedMovement")
                .InstancePerLifetimeScope();
            // Uses the shared StickyIconController type, made red-specific only by being built on
            // the ReSpinRedMovement controller and registered under its own name.
            builder.RegisterType<StickyIconController>()
                .Named<IStickyIconController>("ReSpinRedSticky")
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>("ReSpinRedMovement"))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336StickyIconProcessor>()
                .Named<ISlot336StickyIconProcessor>("ReSpinRedStickyProcessor")
                .WithParameter(ResolvedParameter.ForNamed<IStickyIconController>("ReSpinRedSticky"))
                .InstancePerLifetimeScope();
            // The red and green-red processors both receive the same red sticky processor instance
            // within a scope, so sticky state that one of them records is visible to the other.
            builder.RegisterType<Slot336RedReSpinProcessor>()
                .WithParameter(TypedParameter.From<string>("RED"))
                .WithParameter(ResolvedParameter.ForNamed<ISlot336StickyIconProcessor>("ReSpinRedStickyProcessor"))
                .As<ISlot336ReSpinProcessor>()
                .InstancePerLifetimeScope();
            // Registered after the red processor and after both regular processors, so this
            // green-red processor is the last ISlot336ReSpinProcessor registration and is what a
            // single, non-enumerated resolve returns.
            builder.RegisterType<Slot336GreenRedReSpinProcessor>()
                .WithParameter(TypedParameter.From<string>("GREEN_RED"))
                .WithParameter(ResolvedParameter.ForNamed<ISlot336StickyIconProcessor>("ReSpinRedStickyProcessor"))
                .As<ISlot336ReSpinProcessor>()
                .InstancePerLifetimeScope();
            // The fly controller is built on the same red sticky controller the processors use.
            // Within a lifetime scope, fly animations and sticky processing therefore act on one
            // shared set of sticky icons.
            builder.RegisterType<Slot336FlyIconsController>()
                .WithParameter(ResolvedParameter.ForNamed<IStickyIconController>("ReSpinRedSticky"))
                .WithParameter(TypedParameter.From<string>("fly_holder_red"))
                .Named<ISlot336FlyIconsController>("ReSpinRedFlyController")
                .InstancePerLifetimeScope();
            // Red chip-value collection. It gets both the red sticky controller and the red fly
            // controller by name, plus the "red" string, and is exposed under the same interface
            // as the regular collection.
            builder.RegisterType<Slot336ChipsValueCollectionController>()
                .WithParameter(ResolvedParameter.ForNamed<IStickyIconController>("ReSpinRedSticky"))
                .WithParameter(ResolvedParameter.ForNamed<ISlot336FlyIconsController>("ReSpinRedFlyController"))
                .WithParameter(TypedParameter.From<string>("red"))
                .As<ISlot336ChipsValueCollection>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Regular pipeline, built the same way as the red one: movement controller, then sticky
        /// controller, then sticky processor. It serves the blue and green processors and uses its
        /// own holder names, "sticky_holder" and "fly_holder".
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
            // The blue and green processors share the one ReSpinRegularStickyProcessor instance
            // per scope, just as the red pair shares theirs.
            builder.RegisterType<Slot336BlueReSpinProcessor>()
                .WithParameter(TypedParameter.From<string>("BLUE"))
                .WithParameter(ResolvedParameter.ForNamed<ISlot336StickyIconProcessor>("ReSpinRegularStickyProcessor"))
                .As<ISlot336ReSpinProcessor>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336GreenReSpinProcessor>()
                .WithParameter(TypedParameter.From<string>("GREEN"))
                .WithParameter(ResolvedParameter.ForNamed<ISlot336StickyIconProcessor>("ReSpinRegularStickyProcessor"))
                .As<ISlot336ReSpinProcessor>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot336FlyIconsController>()
                .WithParameter(ResolvedParameter.ForNamed<IStickyIconController>("ReSpinRegularSticky"))
                .WithParameter(TypedParameter.From<string>("fly_holder"))
                .Named<ISlot336FlyIconsController>("ReSpinRegularFlyController")
                .InstancePerLifetimeScope();
            // Regular chip-value collection, wired like the red one but with the "regular" string
            // and the regular sticky and fly controllers.
            builder.RegisterType<Slot336ChipsValueCollectionController>()
                .WithParameter(ResolvedParameter.ForNamed<IStickyIconController>("ReSpinRegularSticky"))
                .WithParameter(ResolvedParameter.ForNamed<ISlot336FlyIconsController>("ReSpinRegularFlyController"))
                .WithParameter(TypedParameter.From<string>("regular"))
                .As<ISlot336ChipsValueCollection>();
        }
        
        private void RegisterReSpinPopups(ContainerBuilder builder)
        {
            // ExternallyOwned tells Autofac not to dispose this instance, so whoever resolves it
            // is responsible for its cleanup.
            builder.RegisterType<Slot336SingleStructureReSpinsStartPopupButtonCloseController>().ExternallyOwned();
            builder.RegisterType<Slot336SingleStructureReSpinsStartButtonCloseController>()
                .As<IReSpinsStartPopupController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<CollapsingWinEndReSpinsPopupDataProvider>()
                .As<IEndReSpinsPopupDataProvider>()
                .InstancePerLifetimeScope();
            // The end-of-re-spins popup registrations come from a nested module, configured with
            // the ByFlyAndCount closing structure.
            builder.RegisterModule(new SingleStructureReSpinsEndPopupModule(PopupClosingStructureType.ByFlyAndCount));
        }
        
        private void RegisterCashIcons(ContainerBuilder builder)
        {
            builder.RegisterType<Slot336CashIconsComponent>().InstancePerLifetimeScope();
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

        private void RegisterWorkers(ContainerBuilder builder)
        {
            // Worker section. Named IWorker registrations are composed into sequences, then
            // attached to state-machine transitions through WorkerTransitionController. A
            // transition is identified by a TransitionIndex built from a transition type plus
            // from-state and to-state names.
            builder.RegisterType<Slot336BeginReSpinsWorker>()
                .Named<IWorker>(Workers.BeginReSpins)
                .InstancePerLifetimeScope();
            // Recovery is handed the regular sticky controller, the same per-scope instance the
            // blue and green pipeline uses, so it restores sticky icons into that pipeline and not
            // the red one.
            builder.RegisterType<Slot336ReSpinsRecoveryWorker>()
                .WithParameter(ResolvedParameter.ForNamed<IStickyIconController>("ReSpinRegularSticky"))
                .Named<IWorker>(Workers.ReSpinsRecovery)
                .InstancePerLifetimeScope();
            // Runs ResetSubstitutions, then UpdateProgression, then BeginReSpins, in the order
            // passed. The first two names must be registered as IWorker in this container, or
            // activation fails when this composite is first resolved.
            builder.Register(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>(Workers.ResetSubstitutions),
                    c.ResolveNamed<IWorker>(Workers.UpdateProgression),
                    c.ResolveNamed<IWorker>(Workers.BeginReSpins)))
                .Named<IWorker>(Workers.UpdateProgressionAndBeginReSpins)
                .InstancePerLifetimeScope();

            // Entering re-spins from the regular Stop state runs the full sequence, including the
            // progression update.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.UpdateProgressionAndBeginReSpins))
                .WithParameter(TypedParameter.From<TransitionIndex>(TransitionIndex.FromType<StopToBeginRespins<SpinResponse>>("Stop", "BeginRespins")))
                .InstancePerLifetimeScope();
            // Entering from ScatIconCollectAll or ExtraWin runs only BeginReSpins, skipping the
            // substitution reset and progression update that the Stop entry performs. Both use the
            // StopToBeginRespins type with a different from-state name.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BeginReSpins))
                .WithParameter(TypedParameter.From<TransitionIndex>(TransitionIndex.FromType<StopToBeginRespins<SpinResponse>>("ScatIconCollectAll", "BeginRespins")))
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BeginReSpins))
                .WithParameter(TypedParameter.From<TransitionIndex>(TransitionIndex.FromType<StopToBeginRespins<SpinResponse>>("ExtraWin", "BeginRespins")))
                .InstancePerLifetimeScope();
            // Runs the recovery worker when the state machine is in the state named
            // "RespinsRecovery". The string must match that state's name exactly.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinsRecovery))
                .WithParameter(TypedParameter.From<string>("RespinsRecovery"))
                .InstancePerLifetimeScope();

            // Slot336ReSpinStopWorker is bound to two transitions out of Stop. It runs whether the
            // next step is another re-spin ("Respins") or the end ("EndOfRespins").
            builder
                .RegisterType<Slot336ReSpinStopWorker>()
                .Named<IWorker>(Workers.ReSpins)
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpins))
                .WithParameter(TypedParameter.From<TransitionIndex>(TransitionIndex.FromType<StopToRespins<SpinResponse>>("Stop", "Respins")))
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpins))
                .WithParameter(TypedParameter.From<TransitionIndex>(TransitionIndex.FromType<StopToEndRespins<SpinResponse>>("Stop", "EndOfRespins")))
                .InstancePerLifetimeScope();

            // Two SlotActionWorker instances of the same type, made distinct by the named action
            // provider each receives: stop for ReSpinStopSpin, start for ReSpinStartSpin.
            builder
                .RegisterType<SlotActionWorker>()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.ReSpinStop))
                .Named<IWorker>(Workers.ReSpinStopSpin)
                .InstancePerLifetimeScope();
            builder
                .RegisterType<SlotActionWorker>()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.ReSpinStart))
                .Named<IWorker>(Workers.ReSpinStartSpin)
                .InstancePerLifetimeScope();

            // Wraps the stop-spin worker between two resolutions of the worker named
            // "Footer_UpdateState_ToBusyStop". Because of the lambda, these names are looked up
            // each time the composite is activated.
            builder.Register(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
                    c.ResolveNamed<IWorker>(Workers.ReSpinStopSpin),
                    c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop")))
                .Named<IWorker>(Workers.ReSpinStopSpinWithFooterUpdate)
                .InstancePerLifetimeScope();
            builder.Register(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
                    c.ResolveNamed<IWorker>(Workers.ReSpinStartSpin),
                    c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop")))
                .Named<IWorker>(Workers.ReSpinStartSpinWithFooterUpdate)
                .InstancePerLifetimeScope();

            // Leaving Respins for MakeRequest starts the re-spin reels, with the footer updates
            // around it.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStartSpinWithFooterUpdate))
                .WithParameter(TypedParameter.From<TransitionIndex>(TransitionIndex.FromType<RespinsToMakeRequest>("Respins", "MakeRequest")))
                .InstancePerLifetimeScope();
            // MakeRequest to Stop runs the stop-spin sequence. It is registered twice, once for
            // the MakeRequestToStopRespins transition type and once for MakeRequestToEndRespins,
            // and both use the same state names.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStopSpinWithFooterUpdate))
                .WithParameter(TypedParameter.From<TransitionIndex>(TransitionIndex.FromType<MakeRequestToStopRespins<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStopSpinWithFooterUpdate))
                .WithParameter(TypedParameter.From<TransitionIndex>(TransitionIndex.FromType<MakeRequestToEndRespins<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            // The end worker receives the jackpot anticipation controller named by the module's
            // key, the same named service the start action provider gets.
            builder.RegisterType<Slot336EndOfReSpinsWorker>()
                .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>(_socialJackpotConstants))
                .InstancePerLifetimeScope();
            // Registered as itself and given no extra parameters here, so its dependencies are
            // filled in by type.
            builder.RegisterType<Slot336ProcessAllJackpotsWorker>()
                .InstancePerLifetimeScope();
            // Receives the social jackpot item controller resolved under the module's jackpot key.
            builder.RegisterType<Slot336ProcessSocialJackpotWorker>()
                .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemController>(_socialJackpotConstants))
                .InstancePerLifetimeScope();
            // End-of-re-spins order: process the social jackpot first, then all jackpot popups via
            // the worker named "Popup_Jackpot_ProcessAllPopups", then the end worker. The two
            // Slot336 workers are resolved by type, which works because they are self-registered
            // above.
            builder.Register(c => new CompositeSequenceWorker(
                    c.Resolve<Slot336ProcessSocialJackpotWorker>(),
                    c.ResolveNamed<IWorker>("Popup_Jackpot_ProcessAllPopups"),
                    c.Resolve<Slot336EndOfReSpinsWorker>()))
                .Named<IWorker>(Workers.EndOfReSpins)
                .InstancePerLifetimeScope();
            // Runs the end-of-re-spins sequence in the state named "EndOfRespins", the same name
            // used as the to-state of the Stop to EndOfRespins transition.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndOfReSpins))
                .WithParameter(TypedParameter.From<string>("EndOfRespins"))
                .InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// Names shared by the start and stop action-provider registrations and the
        /// SlotActionWorker parameters that resolve them. A mismatch would only surface as a
        /// resolution failure at runtime.
        /// </summary>
        private static class ActionProviders
        {
            public const string ReSpinStop = "ReSpinStop";
            public const string ReSpinStart = "ReSpinStart";
        }

        /// <summary>
        /// Keys used both to register and to resolve named IWorker services, keeping the two sides
        /// identical. UpdateProgression and ResetSubstitutions are only resolved in this module,
        /// never registered.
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
