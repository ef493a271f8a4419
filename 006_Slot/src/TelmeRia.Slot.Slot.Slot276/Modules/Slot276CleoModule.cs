/*
 * Autofac module that wires Cleo's free spins mode into slot 276. It registers a named character
 * name convention, a character state machine behavior that uses it, the wild reel services and
 * Cleo's workers, then one worker chain for each of the BeginCleo, Cleo and EndCleo states and one
 * for the MakeRequest transition tied to Cleo. Every registration is per lifetime scope, so all
 * resolutions within one scope share single instances, for example of the wild reel data provider
 * and controller.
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
using TelmeRia.Slot.Slot.Slot276.Characters.Cleo;

namespace TelmeRia.Slot.Slot.Slot276.Modules
{
    /// <summary>
    /// Cleo's feature of slot 276 (a free spins mode): Cleo walks to the wild reels, which turn wild for the spin, and leaves after the feature's last spin.
    /// </summary>
    public class Slot276CleoModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The typed parameter fills the convention's string constructor argument with Cleo.
            // The name CleoNameConvention is how the behavior below picks this instance.
            builder.RegisterType<Slot276CharacterNameConvention>()
                .Named<ISlot276CharacterNameConvention>("CleoNameConvention")
                .WithParameter(new TypedParameter(typeof(string), "Cleo"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot276CharacterStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .WithParameter(ResolvedParameter.ForNamed<ISlot276CharacterNameConvention>("CleoNameConvention"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot276WildReelDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276WildReelController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276WildReplaceIconController>().InstancePerLifetimeScope();
            // AsSelf lets the state chains below resolve these workers by concrete type, and
            // As<IWorker> also exposes them as workers.
            builder.RegisterType<Slot276ReplaceWildsWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276RestoreWildsWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276WildDisappearingWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            // Built by lambda because the walking worker takes Cleo's FeatureId as a plain value,
            // read from Slot276CleoConfig at resolution. Its wild reel data provider and
            // controller are the scope's shared instances.
            builder.Register(c => new Slot276CleoWalkingWorker(c.Resolve<Slot276CleoConfig>().FeatureId, c.Resolve<ISlot276RegularConfig>(),
                    c.Resolve<Slot276CharacterProvider>(), c.Resolve<Slot276WildReelDataProvider>(), c.Resolve<Slot276WildReelController>()))
                .AsSelf().As<IWorker>().InstancePerLifetimeScope();
            // Same pattern for leaving: it receives the FeatureId and the scope's wild reel data
            // provider instance.
            builder.Register(c => new Slot276CleoDisappearingWorker(c.Resolve<Slot276CleoConfig>().FeatureId,
                    c.Resolve<Slot276CharacterProvider>(), c.Resolve<Slot276WildReelDataProvider>()))
                .AsSelf().As<IWorker>().InstancePerLifetimeScope();

            // BeginCleo: start the character sound for the response's mode id, then reset the
            // total win, strictly one after the other.
            builder
                .Register(c => new WorkerStateMachineController(
                    new CompositeSequenceWorker(
                        c.Resolve<Slot276CharacterBackgroundSoundWorker>(),
                        c.Resolve<Slot276TotalWinResetWorker>()),
                    c.Resolve<IStageHolder>(),
                    c.Resolve<Slot276GameStateMachineStates>().BeginCleo))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // Runs the progress reducing worker on the MakeRequest conditional response transition
            // identified together with the Cleo state.
            builder.Register(c => new WorkerTransitionController(c.Resolve<Slot276ProgressReducingWorker>(),
                    c.Resolve<IStageHolder>(),
                    TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>(
                        "MakeRequest",
                        c.Resolve<Slot276GameStateMachineStates>().Cleo)))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // Cleo state: the message appears in parallel with a sequence in which Cleo walks
            // first and only then are the wilds placed, so replacing never starts before the walk
            // ends.
            builder
                .Register(c => new WorkerStateMachineController(
                    new CompositeParallelWorker(
                        c.Resolve<Slot276CharacterMessageAppearingWorker>(),
                        new CompositeSequenceWorker(
                            c.Resolve<Slot276CleoWalkingWorker>(),
                            c.Resolve<Slot276ReplaceWildsWorker>())),
                    c.Resolve<IStageHolder>(),
                    c.Resolve<Slot276GameStateMachineStates>().Cleo))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // EndCleo: update the total win, show the win lines, and hide and restore the wilds.
            // Only when IsLastCleo holds does Cleo leave, the sound stop, the win go to the
            // balance and the FreeSpinsNext worker run. The message hide always runs last.
            // IsLastCleo must match the name the condition registrar builds from IsLast and Cleo's
            // CharacterState.
            builder
                .Register(c => new WorkerStateMachineController(
                    new CompositeSequenceWorker(
                        c.Resolve<Slot276CharacterTotalWinUpdatingWorker>(),
                        c.Resolve<Slot276WinLineFreeSpinsWorker>(),
                        c.Resolve<Slot276WildDisappearingWorker>(),
                        c.Resolve<Slot276RestoreWildsWorker>(),
                        new SingleConditionalWorker(
                            new CompositeSequenceWorker(
                                c.Resolve<Slot276CleoDisappearingWorker>(),
                                c.Resolve<Slot276CharacterSoundDisableWorker>(),
                                c.Resolve<Slot276FeatureBalanceUpdatingWorker>(),
                                c.Resolve<Slot276FreeSpinsNextWorker>()),
                            c.Resolve<IConditionProvider>(),
                            "IsLastCleo"),
                        c.Resolve<Slot276CharacterMessageDisappearingWorker>()),
                    c.Resolve<IStageHolder>(),
                    c.Resolve<Slot276GameStateMachineStates>().EndCleo))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }
    }
}
