/*
 * Autofac module that wires the WolfMan character into the game state machine. It registers the
 * character's name convention, behavior, controllers, data provider and four workers built from
 * the character provider and the WolfMan config's FeatureId. It then attaches worker trees to the
 * BeginWolfMan, WolfMan and EndWolfMan states, and progress reducing to a MakeRequest transition.
 * Every registration is per lifetime scope.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotCommon.Slot276;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot276.Characters;
using TelmeRia.Slot.Slot.Slot276.Characters.ViewControllers;
using TelmeRia.Slot.Slot.Slot276.Characters.WolfMan;
using TelmeRia.Slot.Slot.Slot276.FreeSpins;
using TelmeRia.Slot.Slot.Slot276.StateMachine;
using TelmeRia.Slot.Slot.Slot276.WinLines;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot276.Modules
{
    public class Slot276WolfManModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Registered only under a key, with every string constructor argument fixed to
            // WolfMan. Only consumers that ask for WolfManNameConvention get it, such as the
            // behavior registered next.
            builder.RegisterType<Slot276CharacterNameConvention>()
                .Named<ISlot276CharacterNameConvention>("WolfManNameConvention")
                .WithParameter(new TypedParameter(typeof(string), "WolfMan"))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot276CharacterStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .WithParameter(ResolvedParameter.ForNamed<ISlot276CharacterNameConvention>(
                    "WolfManNameConvention"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot276MultiplierShuffleController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot276MultiplierShuffleController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot276WolfManDataProvider>()
                .InstancePerLifetimeScope();
            
            // The inner controller is resolved by the CharacterMessage key, so this lambda does
            // not resolve itself. Because the decorator is also registered as the unkeyed
            // interface, plain resolutions get it unless a later registration overrides it.
            builder.Register(c => new Slot276WolfManMessageViewController(c
                        .ResolveNamed<ISlot276CharacterMessageViewController>(
                            "CharacterMessage"), 
                    c.Resolve<Slot276MultiplierShuffleController>()))
                .Named<ISlot276CharacterMessageViewController>("WolfManMessageDecorator")
                .As<ISlot276CharacterMessageViewController>()
                .InstancePerLifetimeScope();

            // Each WolfMan worker is also registered AsSelf, so the state trees below can resolve
            // a specific one by its concrete type.
            builder.Register(c =>
                    new Slot276WolfManAppearingWorker(c.Resolve<Slot276CharacterProvider>(),
                        c.Resolve<Slot276WolfManConfig>().FeatureId))
                .AsSelf()
                .As<IWorker>()
                .InstancePerLifetimeScope();

            builder.Register(c =>
                    new Slot276WolfManLoseWorker(c.Resolve<Slot276CharacterProvider>(),
                        c.Resolve<Slot276WolfManConfig>().FeatureId))
                .AsSelf()
                .As<IWorker>()
                .InstancePerLifetimeScope();

            builder.Register(c =>
                    new Slot276WolfManWinWorker(c.Resolve<Slot276CharacterProvider>(),
                        c.Resolve<Slot276WolfManConfig>().FeatureId))
                .AsSelf()
                .As<IWorker>()
                .InstancePerLifetimeScope();
            
            builder.Register(c 
                    => new Slot276WolfManActionWorker(c.Resolve<Slot276CharacterProvider>(),
                        c.Resolve<Slot276WolfManConfig>().FeatureId))
                .AsSelf()
                .As<IWorker>()
                .InstancePerLifetimeScope();
            
            // Entering BeginWolfMan runs, as a sequence composite, the background sound, the
            // total-win reset and then the WolfMan appearance.
            builder
                .Register(c => new WorkerStateMachineController(
                    new CompositeSequenceWorker(
                        c.Resolve<Slot276CharacterBackgroundSoundWorker>(),
                        c.Resolve<Slot276TotalWinResetWorker>(),
                        c.Resolve<Slot276WolfManAppearingWorker>()),
                    c.Resolve<IStageHolder>(),
                    c.Resolve<Slot276GameStateMachineStates>().BeginWolfMan))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // Progress reducing runs on the transition keyed by the ConditionalResponseTransition
            // type, the MakeRequest trigger and the WolfMan state.
            builder.Register(c => new WorkerTransitionController(c.Resolve<Slot276ProgressReducingWorker>(),
                    c.Resolve<IStageHolder>(),
                    TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>(
                        "MakeRequest",
                        c.Resolve<Slot276GameStateMachineStates>().WolfMan)))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // The message appearing worker, using the decorated controller, and the action worker
            // are grouped in a parallel composite rather than a sequence.
            builder
                .Register(c => new WorkerStateMachineController(
                    new CompositeParallelWorker(
                        new Slot276CharacterMessageAppearingWorker(
                            c.ResolveNamed<ISlot276CharacterMessageViewController>("WolfManMessageDecorator")),
                        c.Resolve<Slot276WolfManActionWorker>()),
                    c.Resolve<IStageHolder>(),
                    c.Resolve<Slot276GameStateMachineStates>().WolfMan))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
            
            // EndWolfMan updates the character total win and runs the win-line free-spins step. It
            // then branches on IsLastWolfMan: one branch also disables the character sound,
            // updates the feature balance and runs Slot276FreeSpinsNextWorker, while the other
            // only processes the result. The message disappears last either way.
            builder
                .Register(c => new WorkerStateMachineController(
                    new CompositeSequenceWorker(
                        c.Resolve<Slot276CharacterTotalWinUpdatingWorker>(),
                        c.Resolve<Slot276WinLineFreeSpinsWorker>(),
                        new ConditionalWorker(
                            new CompositeSequenceWorker(
                                GetWolfManProcessingWorker(c),
                                c.Resolve<Slot276CharacterSoundDisableWorker>(),
                                c.Resolve<Slot276FeatureBalanceUpdatingWorker>(),
                                c.Resolve<Slot276FreeSpinsNextWorker>()),
                            new CompositeSequenceWorker(GetWolfManProcessingWorker(c)), 
                            c.Resolve<IConditionProvider>(),
                            "IsLastWolfMan"),
                        c.Resolve<Slot276CharacterMessageDisappearingWorker>()),
                    c.Resolve<IStageHolder>(),
                    c.Resolve<Slot276GameStateMachineStates>().EndWolfMan))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// Builds a new wrapper on each call, choosing between the win and lose workers by
        /// IsWolfManWin. Both IsLastWolfMan branches get their own wrapper around the same
        /// per-scope workers.
        /// </summary>
        private IWorker GetWolfManProcessingWorker(IComponentContext c)
        {
            return new ConditionalWorker(c.Resolve<Slot276WolfManWinWorker>(),
                c.Resolve<Slot276WolfManLoseWorker>(), c.Resolve<IConditionProvider>(), "IsWolfManWin");
        }
    }
}
