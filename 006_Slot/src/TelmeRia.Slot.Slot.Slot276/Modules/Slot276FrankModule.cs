/*
 * Registers with Autofac the Frank feature of slot 276, on the same layout as the Dracula module
 * plus four Frank workers. A name convention keyed "FrankNameConvention" feeds the shared
 * character behavior. Frank's appearing, disappearing and two electricity workers are built from
 * the character provider and the FeatureId of Slot276FrankConfig. State controllers then place
 * these workers into the BeginFrank, Frank and EndFrank states, and a transition controller hooks
 * the progress reducing worker to Frank's MakeRequest transition.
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
using TelmeRia.Slot.Slot.Slot276.Characters.Frank;

namespace TelmeRia.Slot.Slot.Slot276.Modules
{
    /// <summary>
    /// Frank's feature of slot 276 (a free spins mode): Frank appears, his electricity plays over the reels while the feature spins, and he leaves after its last spin.
    /// </summary>
    public class Slot276FrankModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Reachable only by the key "FrankNameConvention"; the string parameter becomes
            // "Frank".
            builder.RegisterType<Slot276CharacterNameConvention>()
                .Named<ISlot276CharacterNameConvention>("FrankNameConvention")
                .WithParameter(new TypedParameter(typeof(string), "Frank"))
                .InstancePerLifetimeScope();

            // The named parameter must use the same key as above, or this behavior cannot be
            // resolved.
            builder.RegisterType<Slot276CharacterStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .WithParameter(ResolvedParameter.ForNamed<ISlot276CharacterNameConvention>("FrankNameConvention"))
                .InstancePerLifetimeScope();

            // Each Frank worker is registered AsSelf so the controllers below can resolve the
            // concrete type, and As IWorker too; within a lifetime scope both registrations yield
            // the same instance.
            builder.Register(c => new Slot276FrankAppearingWorker(c.Resolve<Slot276CharacterProvider>(), c.Resolve<Slot276FrankConfig>().FeatureId))
                .AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.Register(c => new Slot276FrankDisappearingWorker(c.Resolve<Slot276CharacterProvider>(), c.Resolve<Slot276FrankConfig>().FeatureId))
                .AsSelf().As<IWorker>().InstancePerLifetimeScope();
            // The plain and the extra electricity workers get the same provider and feature id;
            // they differ only in which state uses them.
            builder.Register(c => new Slot276ElectricityAnimationWorker(c.Resolve<Slot276CharacterProvider>(), c.Resolve<Slot276FrankConfig>().FeatureId))
                .AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.Register(c => new Slot276ElectricityAnimationExtraWorker(c.Resolve<Slot276CharacterProvider>(), c.Resolve<Slot276FrankConfig>().FeatureId))
                .AsSelf().As<IWorker>().InstancePerLifetimeScope();

            // Frank's appearing worker is placed after the background sound and the total win
            // reset inside the sequence composite.
            builder
                .Register(c => new WorkerStateMachineController(
                    new CompositeSequenceWorker(
                        c.Resolve<Slot276CharacterBackgroundSoundWorker>(),
                        c.Resolve<Slot276TotalWinResetWorker>(),
                        c.Resolve<Slot276FrankAppearingWorker>()),
                    c.Resolve<IStageHolder>(),
                    c.Resolve<Slot276GameStateMachineStates>().BeginFrank))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // Binds the progress reducing worker to the "MakeRequest"
            // ConditionalResponseTransition<SpinResponse> of the Frank state.
            builder.Register(c => new WorkerTransitionController(c.Resolve<Slot276ProgressReducingWorker>(),
                    c.Resolve<IStageHolder>(),
                    TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>(
                        "MakeRequest",
                        c.Resolve<Slot276GameStateMachineStates>().Frank)))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // During each Frank spin the character message and the electricity animation sit
            // together in the parallel composite.
            builder
                .Register(c => new WorkerStateMachineController(
                    new CompositeParallelWorker(
                        c.Resolve<Slot276CharacterMessageAppearingWorker>(),
                        c.Resolve<Slot276ElectricityAnimationWorker>()),
                    c.Resolve<IStageHolder>(),
                    c.Resolve<Slot276GameStateMachineStates>().Frank))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // After the win lines, the extra electricity worker sits outside the condition. Under
            // "IsLastFrank", Frank's disappearing comes first, ahead of sound off, feature balance
            // and next free spins. The message disappears last.
            builder
                .Register(c => new WorkerStateMachineController(
                    new CompositeSequenceWorker(
                        c.Resolve<Slot276CharacterTotalWinUpdatingWorker>(),
                        c.Resolve<Slot276WinLineFreeSpinsWorker>(),
                        c.Resolve<Slot276ElectricityAnimationExtraWorker>(),
                        new SingleConditionalWorker(
                            new CompositeSequenceWorker(
                                c.Resolve<Slot276FrankDisappearingWorker>(),
                                c.Resolve<Slot276CharacterSoundDisableWorker>(),
                                c.Resolve<Slot276FeatureBalanceUpdatingWorker>(),
                                c.Resolve<Slot276FreeSpinsNextWorker>()),
                            c.Resolve<IConditionProvider>(),
                            "IsLastFrank"),
                        c.Resolve<Slot276CharacterMessageDisappearingWorker>()),
                    c.Resolve<IStageHolder>(),
                    c.Resolve<Slot276GameStateMachineStates>().EndFrank))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }
    }
}
