/*
 * Wires the free-spins feature of Slot277 into an Autofac container. Workers are registered as
 * plain types, then grouped into named CompositeSequenceWorker instances. Each group is handed to
 * a WorkerStateMachineController together with a state-name string, and a shared win-line worker
 * is attached to the transitions leaving "UpdateFreeSpins". String names are the only link between
 * a registration and the place that resolves it, so a name changed on one side must also change on
 * the other. End-of-free-spins popups follow their own regular and super paths, each ending in its
 * own state controller.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using TelmeRia.Shared.Popups.FreeSpins.Controllers.MultipleStates;
using TelmeRia.Shared.Popups.FreeSpins.Worker;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.FreeSpins;
using TelmeRia.Shared.Slot.TotalBetMultiplier;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Slot.Slot119.Animations;
using TelmeRia.Slot.Slot.Slot277.FreeSpins;
using TelmeRia.Slot.Slot.Slot277.FreeSpins.Workers;
using TelmeRia.Slot.Slot.Slot277.Icons;
using TelmeRia.Slot.Slot.Slot277.ScatterGame.Workers;
using TelmeRia.Slot.Slot.Slot277.Sound;
using TelmeRia.Slot.Slot.Slot277.StateMachine;
using Slots.Common;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot277.Modules
{
    public class Slot277FreeSpinsModule : Module
    {
        /// <summary>
        /// Each field holds its own name through nameof and is used as an Autofac registration
        /// name. A registration and its ResolveNamed call share the same field, which keeps the
        /// keys in step. Literal names such as "EndOfFreeSpins" are not tied to any field.
        /// </summary>
        private string FreeSpinsLineActionFactory = nameof(FreeSpinsLineActionFactory);
        private string FreeSpinsBoxesLineActionFactory = nameof(FreeSpinsBoxesLineActionFactory);
        private string WinsStateWorker = nameof(WinsStateWorker);
        private string SpinsStateWorker = nameof(SpinsStateWorker);
        private string WildsStateWorker = nameof(WildsStateWorker);
        private string BoxesStateWorker = nameof(BoxesStateWorker);
        private string EndFreeSpinsPopupRegular = nameof(EndFreeSpinsPopupRegular);
        private string EndFreeSpinsPopupSuper = nameof(EndFreeSpinsPopupSuper);
        private string FreeSpinsRecoveryStateWorker = nameof(FreeSpinsRecoveryStateWorker);
        private string UpdateFreeSpinsStateWorker = nameof(UpdateFreeSpinsStateWorker);
        private string ResetFreeSpinsStateWorker = nameof(ResetFreeSpinsStateWorker);
        private string BeginFreeSpinsStateWorker = nameof(BeginFreeSpinsStateWorker);
        private string WinLineOnFreeSpinsWorker = nameof(WinLineOnFreeSpinsWorker);

        /// <summary>
        /// Autofac resolves lazily, so the order of these helper calls does not decide what can be
        /// resolved. Order matters only where one service and name is registered more than once,
        /// because a single Resolve returns the last registration.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            RegisterWorkers(builder);
            RegisterNamedWorkers(builder);
            RegisterFreeSpinsStates(builder);
            RegisterFreeSpinsTransitions(builder);
            RegisterEndFreeSpinsPopupControllers(builder);

            // The name FreeSpinsLineActionFactory keys two services here: this
            // WinLineActionFactory and the ISlotActionProvider below. Autofac keys on name plus
            // type, so they do not collide. The provider resolved under that name is passed
            // through GetArray into the factory.
            builder.Register(c => new WinLineActionFactory(Slots.Common.Utils.TypeExtensions.GetArray(c.ResolveNamed<ISlotActionProvider<WinLineActionType>>(FreeSpinsLineActionFactory))))
                .Named<WinLineActionFactory>(FreeSpinsLineActionFactory)
                .InstancePerLifetimeScope();

            // ForKeyed supplies the constructor's IReelSoundModel argument from the registration
            // keyed "FreeSpinsSounds", in place of the default IReelSoundModel.
            builder.RegisterType<Slot277FreeSpinLineAnimationProvider>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"))
                .Named<ISlotActionProvider<WinLineActionType>>(FreeSpinsLineActionFactory)
                .InstancePerLifetimeScope();

            // This is the same factory-and-provider pair as above, keyed by
            // FreeSpinsBoxesLineActionFactory so the boxes variant gets its own line animations.
            builder.Register(c => new WinLineActionFactory(Slots.Common.Utils.TypeExtensions.GetArray(c.ResolveNamed<ISlotActionProvider<WinLineActionType>>(FreeSpinsBoxesLineActionFactory))))
                .Named<WinLineActionFactory>(FreeSpinsBoxesLineActionFactory)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot277FreeSpinBoxesLineAnimationProvider>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"))
                .Named<ISlotActionProvider<WinLineActionType>>(FreeSpinsBoxesLineActionFactory)
                .InstancePerLifetimeScope();

            // The behavior is closed over SpinResponse, matching the
            // IGameStateMachine<SpinResponse> resolved further down.
            builder.RegisterType<Slot277FreeSpinStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            // Consumers asking for FreeSpinAnimationComponent receive the Slot119 implementation,
            // one per lifetime scope.
            builder.RegisterType<Slot119FreeSpinsAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            // ExternallyOwned means Autofac will not dispose this controller. With no sharing set,
            // each resolve builds a new instance.
            builder.RegisterType<Slot277CashIconsController>()
                .As<ICashIconsController>()
                .ExternallyOwned();

            builder.RegisterType<Slot277FreeSpinsTopPanelScreen>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot277FreeSpinsTopPanelDataProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot277FreeSpinsTopPanelController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot277FreeSpinsModeComponent>()
                .InstancePerLifetimeScope();
            // The condition is looked up by the name "OnStartCondition" once, when the component
            // is built, and the component keeps that instance.
            builder.Register(c => new AverageBetRecoveryComponent(
                    c.Resolve<IAverageBetController>(),
                    c.Resolve<IEventAggregator>(),
                    c.Resolve<IConditionProvider>().GetCondition<ICondition>("OnStartCondition")))
                .InstancePerLifetimeScope();
            // The two strings are passed positionally, so their order must follow the
            // Slot277SoundComponent constructor.
            builder.Register(c => new Slot277SoundComponent(
                    c.Resolve<SlotStateListenerComponent>(),
                    c.Resolve<IGameStateMachine<SpinResponse>>(),
                    "free_spins_bg",
                    "reels_spin_1"))
                .InstancePerLifetimeScope();
            // The last argument wraps the single EngineIndex in a one-element array, so the
            // component receives an array of engine indexes alongside BoxesIndexes.
            builder.Register(c => new Slot277IconsCashComponent(
                    c.Resolve<IMultiIconModel>(),
                    c.Resolve<IMultiReelEngine>(),
                    c.Resolve<ICashIconsController>(),
                    c.Resolve<IConditionProvider>(),
                    c.Resolve<IGameStateMachine<SpinResponse>>(),
                    c.Resolve<ITotalBetMultiplierService>(),
                    c.Resolve<IAverageBetDataProvider>(),
                    c.Resolve<Slot277FreeSpinsConfig>().BoxesIndexes,
                    new int[] { c.Resolve<Slot277FreeSpinsConfig>().EngineIndex }))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Every block pairs a named worker with a state-name string, and all blocks share the
        /// IStateMachineStateController service. A consumer resolving the collection gets one
        /// controller per state, while a single Resolve would return only the last. For example,
        /// the "WildsFreeSpins" controller runs the WildsStateWorker sequence.
        /// </summary>
        private void RegisterFreeSpinsStates(ContainerBuilder builder)
        {
            // WithParameter calls may come after InstancePerLifetimeScope; Autofac applies them
            // regardless of their position in the chain.
            builder
                .RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(BoxesStateWorker))
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From("BoxesFreeSpins"));

            builder
                .RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(SpinsStateWorker))
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From("SpinsFreeSpins"));

            builder
                .RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(WildsStateWorker))
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From("WildsFreeSpins"));

            builder
                .RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(WinsStateWorker))
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From("WinsFreeSpins"));

            // The state string here is "FreeSpinRecovery", not the field's name. The transitions
            // below also refer to states by literal strings.
            builder
                .RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(FreeSpinsRecoveryStateWorker))
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From("FreeSpinRecovery"));

            builder
                .RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(UpdateFreeSpinsStateWorker))
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From("UpdateFreeSpins"));

            builder
                .RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(ResetFreeSpinsStateWorker))
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From("ResetFreeSpins"));

            builder
                .RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(BeginFreeSpinsStateWorker))
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From("BeginFreeSpins"));
        }

        /// <summary>
        /// This method builds two parallel end paths, regular and super. Each has a named popup
        /// controller, an EndFreeSpinPopupWorker bound to that controller, a footer-wrapped
        /// sequence, and a state controller.
        /// </summary>
        private void RegisterEndFreeSpinsPopupControllers(ContainerBuilder builder)
        {
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();

            builder.RegisterType<Slot277EndFreeSpinDataProvider>()
                .As<IEndFreeSpinsPopupDataProvider>()
                .InstancePerLifetimeScope();

            // This controller is ExternallyOwned like the cash icons controller, so disposing its
            // lifetime scope leaves it alone.
            builder.RegisterType<Slot277FreeSpinsEndPopupController>()
                .ExternallyOwned();

            // Registering under EndFreeSpinsPopupRegular lets the next worker pick this controller
            // rather than the super one, since both share IFreeSpinEndPopupController.
            builder.RegisterType<Slot277FreeSpinsEndController>()
                .InstancePerLifetimeScope()
                .Named<IFreeSpinEndPopupController>(EndFreeSpinsPopupRegular);

            // EndFreeSpinPopupWorker is registered twice, once per controller. The name given in
            // WithParameter decides which popup each instance drives.
            builder.RegisterType<EndFreeSpinPopupWorker>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IFreeSpinEndPopupController>(EndFreeSpinsPopupRegular))
                .Named<IWorker>(EndFreeSpinsPopupRegular);

            // The footer is set busy before the popup and idle after it. Changing this order would
            // leave the footer idle while the popup is still showing.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
            {
                c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusySpin"),
                c.ResolveNamed<IWorker>(EndFreeSpinsPopupRegular),
                c.ResolveNamed<IWorker>("Footer_UpdateState_ToIdleSpin")
            }))
                .InstancePerLifetimeScope()
                .Named<IWorker>("EndOfFreeSpins");

            // The worker name and the state name are both "EndOfFreeSpins", the same string the
            // transition from "UpdateFreeSpins" points to.
            builder.RegisterType<WorkerStateMachineController>().As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("EndOfFreeSpins")).InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From("EndOfFreeSpins"));

            builder.RegisterType<MultipleStatesFreeSpinsEndController>()
                .InstancePerLifetimeScope()
                .Named<IFreeSpinEndPopupController>(EndFreeSpinsPopupSuper);

            builder.RegisterType<EndFreeSpinPopupWorker>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IFreeSpinEndPopupController>(EndFreeSpinsPopupSuper))
                .Named<IWorker>(EndFreeSpinsPopupSuper);

            // The super path adds Slot277SetLastBetWorker after the popup and before the footer
            // returns to idle, so the bet is set before spinning is re-enabled.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
            {
                c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusySpin"),
                c.ResolveNamed<IWorker>(EndFreeSpinsPopupSuper),
                c.Resolve<Slot277SetLastBetWorker>(),
                c.ResolveNamed<IWorker>("Footer_UpdateState_ToIdleSpin")
            }))
                .InstancePerLifetimeScope()
                .Named<IWorker>("EndOfSuperFreeSpins");

            builder.RegisterType<WorkerStateMachineController>().As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("EndOfSuperFreeSpins")).InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From("EndOfSuperFreeSpins"));
        }

        /// <summary>
        /// All three transitions leave "UpdateFreeSpins" and run the same WinLineOnFreeSpinsWorker.
        /// Win lines are therefore shown whether play continues to "FreeSpin" or moves to either
        /// end state. Only the transition type and target differ.
        /// </summary>
        private void RegisterFreeSpinsTransitions(ContainerBuilder builder)
        {
            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(WinLineOnFreeSpinsWorker))
                .WithParameter(
                    TypedParameter.From(TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>("UpdateFreeSpins", "FreeSpin")))
                .InstancePerLifetimeScope();

            // The regular end uses StopToEndFreeSpin, while the other two use
            // ConditionalResponseTransition.
            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(WinLineOnFreeSpinsWorker))
                .WithParameter(
                    TypedParameter.From(TransitionIndex.FromType<StopToEndFreeSpin<SpinResponse>>("UpdateFreeSpins", "EndOfFreeSpins")))
                .InstancePerLifetimeScope();

            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(WinLineOnFreeSpinsWorker))
                .WithParameter(
                    TypedParameter.From(TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>("UpdateFreeSpins", "EndOfSuperFreeSpins")))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// These workers are registered as their own types, one instance per lifetime scope.
        /// Sequences that list the same worker, such as Slot277UpdateTopPanelCounterWorker, share
        /// one object within a scope.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            builder.RegisterType<Slot277RandomReelSetWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277ResetTopPanelWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277AccelerateEventWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277UpdateFakeReelsWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277ResetTopPanelAmountWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277WildsAddedAnimationWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277UpdateTopPanelAmountWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277UpdateTopPanelCounterWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277UpdateTopPanelTotalBetWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277SuperWildsAddedAnimationWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277UpdateTopPanelMultiplierWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277UpdateTopPanelWinsCounterWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277UpdateTopPanelWildsCounterWorker>().InstancePerLifetimeScope();
            
            // The same worker type is registered twice, each time under the name of the
            // WinLineActionFactory it receives. ResolveNamed must use the matching name to get the
            // plain or the boxes variant.
            builder.RegisterType<Slot277WinLineFreeSpinsWorker>()
                .WithParameter(ResolvedParameter.ForNamed<WinLineActionFactory>(FreeSpinsLineActionFactory))
                .Named<Slot277WinLineFreeSpinsWorker>(FreeSpinsLineActionFactory)
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot277WinLineFreeSpinsWorker>()
                .WithParameter(ResolvedParameter.ForNamed<WinLineActionFactory>(FreeSpinsBoxesLineActionFactory))
                .Named<Slot277WinLineFreeSpinsWorker>(FreeSpinsBoxesLineActionFactory)
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// This method builds each named IWorker that RegisterFreeSpinsStates and
        /// RegisterFreeSpinsTransitions resolve by name.
        /// </summary>
        private void RegisterNamedWorkers(ContainerBuilder builder)
        {
            // This worker chooses between the boxes and the plain win-line workers through the
            // condition named "IsBoxesFreeSpinsResponseWrapped". It is the single worker used by
            // all three transitions.
            builder.Register(c => new ConditionalWorker(
                    c.ResolveNamed<Slot277WinLineFreeSpinsWorker>(FreeSpinsBoxesLineActionFactory),
                    c.ResolveNamed<Slot277WinLineFreeSpinsWorker>(FreeSpinsLineActionFactory),
                    c.Resolve<IConditionProvider>(),
                    "IsBoxesFreeSpinsResponseWrapped"))
                .Named<IWorker>(WinLineOnFreeSpinsWorker)
                .InstancePerLifetimeScope();
            
            // On entering free spins, a reel set is chosen first, then the top panel is reset and
            // its total bet is written.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
            {
                c.Resolve<Slot277RandomReelSetWorker>(), 
                c.Resolve<Slot277ResetTopPanelWorker>(), 
                c.Resolve<Slot277UpdateTopPanelTotalBetWorker>()
            }))
                .Named<IWorker>(BeginFreeSpinsStateWorker)
                .InstancePerLifetimeScope();
            // On a reset, the top panel amount is cleared before the accelerate event runs.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
            {
                c.Resolve<Slot277ResetTopPanelAmountWorker>(), 
                c.Resolve<Slot277AccelerateEventWorker>()
            }))
                .Named<IWorker>(ResetFreeSpinsStateWorker)
                .InstancePerLifetimeScope();
            // After each free spin, the top panel amount is updated and then the fake reels are
            // refreshed.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
            {
                c.Resolve<Slot277UpdateTopPanelAmountWorker>(),
                c.Resolve<Slot277UpdateFakeReelsWorker>()
            }))
                .Named<IWorker>(UpdateFreeSpinsStateWorker)
                .InstancePerLifetimeScope();
            // Recovery sets the average bet first, so the total bet and other panel values written
            // afterwards can reflect it. The panel amount is reset before the counters,
            // multiplier, total bet and wilds counter are restored.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
            {
                c.Resolve<Slot277SetAverageBetWorker>(),
                c.Resolve<Slot277ResetTopPanelAmountWorker>(),
                c.Resolve<Slot277UpdateTopPanelCounterWorker>(),
                c.Resolve<Slot277UpdateTopPanelMultiplierWorker>(),
                c.Resolve<Slot277UpdateTopPanelTotalBetWorker>(),
                c.Resolve<Slot277UpdateTopPanelWildsCounterWorker>()
            }))
                .Named<IWorker>(FreeSpinsRecoveryStateWorker)
                .InstancePerLifetimeScope();
            // The wins state updates the wins counter and then the multiplier.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
            {
                c.Resolve<Slot277UpdateTopPanelWinsCounterWorker>(),
                c.Resolve<Slot277UpdateTopPanelMultiplierWorker>()
            }))
                .Named<IWorker>(WinsStateWorker)
                .InstancePerLifetimeScope();
            // The wilds state updates the counter and the wilds counter, then plays either the
            // super or the regular wilds-added animation, chosen by the condition named
            // "IsSuperFreeSpins". The ConditionalWorker is created inline for this sequence and is
            // not registered on its own.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
            {
                c.Resolve<Slot277UpdateTopPanelCounterWorker>(),
                c.Resolve<Slot277UpdateTopPanelWildsCounterWorker>(),
                new ConditionalWorker(
                    c.Resolve<Slot277SuperWildsAddedAnimationWorker>(),
                    c.Resolve<Slot277WildsAddedAnimationWorker>(),
                    c.Resolve<IConditionProvider>(),
                    "IsSuperFreeSpins")
            }))
                .Named<IWorker>(WildsStateWorker)
                .InstancePerLifetimeScope();
            // The spins state refreshes the spin counter and the multiplier.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
            {
                c.Resolve<Slot277UpdateTopPanelCounterWorker>(),
                c.Resolve<Slot277UpdateTopPanelMultiplierWorker>()
            }))
                .Named<IWorker>(SpinsStateWorker)
                .InstancePerLifetimeScope();
            // The boxes state refreshes the spin counter and the total bet shown on the top panel.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
            {
                c.Resolve<Slot277UpdateTopPanelCounterWorker>(),
                c.Resolve<Slot277UpdateTopPanelTotalBetWorker>()
            }))
                .Named<IWorker>(BoxesStateWorker)
                .InstancePerLifetimeScope();
        }
    }
}
