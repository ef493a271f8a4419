/*
 * Registers with Autofac the Hunter feature of slot 276, on the layout of the other character
 * modules. It adds a badge controller and worker, plus appearing, idle, win, lose and shooting
 * workers. Most are built from the character provider and the FeatureId of Slot276HunterConfig.
 * The shooting worker also takes a frame pulse and the config's interface. These workers fill the
 * BeginHunter, Hunter and EndHunter states; the progress reducing worker goes on Hunter's
 * MakeRequest transition.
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
using TelmeRia.Slot.Slot.Slot276.FreeSpins;
using TelmeRia.Slot.Slot.Slot276.StateMachine;
using TelmeRia.Slot.Slot.Slot276.WinLines;
using Slots.Common.StagesBase;
using TelmeRia.Slot.Slot.Slot276.Characters.Hunter;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot276.Modules
{
    /// <summary>
    /// The Hunter's feature of slot 276 (a free spins mode): the Hunter appears with his free spins badge, shoots while the feature spins, wins or loses at its end.
    /// </summary>
    public class Slot276HunterModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Reachable only by the key "HunterNameConvention"; the string parameter becomes
            // "Hunter".
            builder.RegisterType<Slot276CharacterNameConvention>()
                .Named<ISlot276CharacterNameConvention>("HunterNameConvention")
                .WithParameter(new TypedParameter(typeof(string), "Hunter"))
                .InstancePerLifetimeScope();

            // The ForNamed key must equal the one registered above for this behavior to resolve.
            builder.RegisterType<Slot276CharacterStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .WithParameter(ResolvedParameter.ForNamed<ISlot276CharacterNameConvention>("HunterNameConvention"))
                .InstancePerLifetimeScope();

            // The badge controller is registered as itself only, so only code asking for the
            // concrete type can get it; it is one instance per lifetime scope.
            builder.RegisterType<Slot276HunterBadgeController>().InstancePerLifetimeScope();
            // Autowired through its constructor, AsSelf for the Begin state below and As IWorker.
            builder.RegisterType<Slot276HunterBadgeWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            // Appearing, idle, win and lose workers take the same provider and feature id; one
            // instance of each per lifetime scope.
            builder.Register(c => new Slot276HunterAppearingWorker(c.Resolve<Slot276CharacterProvider>(), c.Resolve<Slot276HunterConfig>().FeatureId))
                .AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.Register(c => new Slot276HunterIdleWorker(c.Resolve<Slot276CharacterProvider>(), c.Resolve<Slot276HunterConfig>().FeatureId))
                .AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.Register(c => new Slot276HunterWinWorker(c.Resolve<Slot276CharacterProvider>(), c.Resolve<Slot276HunterConfig>().FeatureId))
                .AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.Register(c => new Slot276HunterLoseWorker(c.Resolve<Slot276CharacterProvider>(), c.Resolve<Slot276HunterConfig>().FeatureId))
                .AsSelf().As<IWorker>().InstancePerLifetimeScope();
            // Needs two config registrations: ISlot276HunterConfig passed whole, and the concrete
            // Slot276HunterConfig read only for its FeatureId. The frame pulse is resolved here
            // too.
            builder.Register(c => new Slot276HunterShootingWorker(c.Resolve<Slot276CharacterProvider>(), c.Resolve<IFramePulse>(),
                    c.Resolve<ISlot276HunterConfig>(), c.Resolve<Slot276HunterConfig>().FeatureId))
                .AsSelf().As<IWorker>().InstancePerLifetimeScope();

            // The badge worker follows the Hunter's appearing worker in the sequence composite of
            // BeginHunter.
            builder
                .Register(c => new WorkerStateMachineController(
                    new CompositeSequenceWorker(
                        c.Resolve<Slot276CharacterBackgroundSoundWorker>(),
                        c.Resolve<Slot276TotalWinResetWorker>(),
                        c.Resolve<Slot276HunterAppearingWorker>(),
                        c.Resolve<Slot276HunterBadgeWorker>()),
                    c.Resolve<IStageHolder>(),
                    c.Resolve<Slot276GameStateMachineStates>().BeginHunter))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // Hooks the progress reducing worker to the "MakeRequest"
            // ConditionalResponseTransition<SpinResponse> of the Hunter state.
            builder.Register(c => new WorkerTransitionController(c.Resolve<Slot276ProgressReducingWorker>(),
                    c.Resolve<IStageHolder>(),
                    TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>(
                        "MakeRequest",
                        c.Resolve<Slot276GameStateMachineStates>().Hunter)))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // The character message and the shooting worker share the parallel composite of the
            // Hunter state.
            builder
                .Register(c => new WorkerStateMachineController(
                    new CompositeParallelWorker(
                        c.Resolve<Slot276CharacterMessageAppearingWorker>(),
                        c.Resolve<Slot276HunterShootingWorker>()),
                    c.Resolve<IStageHolder>(),
                    c.Resolve<Slot276GameStateMachineStates>().Hunter))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // The ConditionalWorker takes the win worker first and the lose worker second, keyed
            // by "IsHunterWin". The idle worker follows outside any condition. Only the inner
            // sequence waits on "IsLastHunter", and the message disappears last.
            builder
                .Register(c => new WorkerStateMachineController(
                    new CompositeSequenceWorker(
                        c.Resolve<Slot276CharacterTotalWinUpdatingWorker>(),
                        c.Resolve<Slot276WinLineFreeSpinsWorker>(),
                        new ConditionalWorker(c.Resolve<Slot276HunterWinWorker>(), c.Resolve<Slot276HunterLoseWorker>(),
                            c.Resolve<IConditionProvider>(), "IsHunterWin"),
                        c.Resolve<Slot276HunterIdleWorker>(),
                        new SingleConditionalWorker(
                            new CompositeSequenceWorker(
                                c.Resolve<Slot276CharacterSoundDisableWorker>(),
                                c.Resolve<Slot276FeatureBalanceUpdatingWorker>(),
                                c.Resolve<Slot276FreeSpinsNextWorker>()),
                            c.Resolve<IConditionProvider>(),
                            "IsLastHunter"),
                        c.Resolve<Slot276CharacterMessageDisappearingWorker>()),
                    c.Resolve<IStageHolder>(),
                    c.Resolve<Slot276GameStateMachineStates>().EndHunter))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }
    }
}
