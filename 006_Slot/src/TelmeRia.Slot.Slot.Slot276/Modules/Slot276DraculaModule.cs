/*
 * Registers with Autofac the Dracula feature of slot 276. It binds a character name convention to
 * the string "Dracula" and wires the shared character state machine behavior to it. It also
 * attaches workers to the BeginDracula, Dracula and EndDracula states, and the progress reducing
 * worker to the MakeRequest transition of the Dracula state. Every registration is one instance
 * per lifetime scope.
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

namespace TelmeRia.Slot.Slot.Slot276.Modules
{
    /// <summary>
    /// Dracula's feature of slot 276 (a free spins mode): its states begin, play and end as the other characters'; no Dracula worker stands in the sources, so it shows the feature's message and wins of its spins.
    /// </summary>
    public class Slot276DraculaModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Registered only under the key "DraculaNameConvention", not as its interface, so it
            // is reachable only by that key; the TypedParameter fills the constructor's string
            // parameter with "Dracula".
            builder.RegisterType<Slot276CharacterNameConvention>()
                .Named<ISlot276CharacterNameConvention>("DraculaNameConvention")
                .WithParameter(new TypedParameter(typeof(string), "Dracula"))
                .InstancePerLifetimeScope();

            // The ForNamed parameter hands this behavior the Dracula convention; its key must
            // match the one above exactly, or resolving the behavior fails.
            builder.RegisterType<Slot276CharacterStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .WithParameter(ResolvedParameter.ForNamed<ISlot276CharacterNameConvention>("DraculaNameConvention"))
                .InstancePerLifetimeScope();

            // BeginDracula gets background sound, then total win reset, in the sequence composite;
            // unlike Frank and Hunter, no character appearing worker is added.
            builder
                .Register(c => new WorkerStateMachineController(
                    new CompositeSequenceWorker(
                        c.Resolve<Slot276CharacterBackgroundSoundWorker>(),
                        c.Resolve<Slot276TotalWinResetWorker>()),
                    c.Resolve<IStageHolder>(),
                    c.Resolve<Slot276GameStateMachineStates>().BeginDracula))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // Hooks the progress reducing worker to the
            // ConditionalResponseTransition<SpinResponse> named "MakeRequest" of the Dracula
            // state; a rename of that transition must be repeated here.
            builder.Register(c => new WorkerTransitionController(c.Resolve<Slot276ProgressReducingWorker>(),
                    c.Resolve<IStageHolder>(),
                    TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>(
                        "MakeRequest",
                        c.Resolve<Slot276GameStateMachineStates>().Dracula)))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // A parallel composite holding one worker: only the character message is attached to
            // the Dracula state.
            builder
                .Register(c => new WorkerStateMachineController(
                    new CompositeParallelWorker(
                        c.Resolve<Slot276CharacterMessageAppearingWorker>()),
                    c.Resolve<IStageHolder>(),
                    c.Resolve<Slot276GameStateMachineStates>().Dracula))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // Total win update and free spins win lines stand outside the condition; the inner
            // sequence (sound off, feature balance, next free spins) is gated by "IsLastDracula";
            // the message disappearing worker comes last either way.
            builder
                .Register(c => new WorkerStateMachineController(
                    new CompositeSequenceWorker(
                        c.Resolve<Slot276CharacterTotalWinUpdatingWorker>(),
                        c.Resolve<Slot276WinLineFreeSpinsWorker>(),
                        new SingleConditionalWorker(
                            new CompositeSequenceWorker(
                                c.Resolve<Slot276CharacterSoundDisableWorker>(),
                                c.Resolve<Slot276FeatureBalanceUpdatingWorker>(),
                                c.Resolve<Slot276FreeSpinsNextWorker>()),
                            c.Resolve<IConditionProvider>(),
                            "IsLastDracula"),
                        c.Resolve<Slot276CharacterMessageDisappearingWorker>()),
                    c.Resolve<IStageHolder>(),
                    c.Resolve<Slot276GameStateMachineStates>().EndDracula))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }
    }
}
