/*
 * Registers the Slot311 game's state machine pieces with Autofac: three state machine behaviors, a
 * set of string-named workers, and the controllers that attach those workers to transitions or
 * states. Workers are looked up by name rather than by type, so each ResolvedParameter key below
 * must match a name registered in the container. Transition controllers pair a worker with a
 * TransitionIndex built from a transition type plus from and to state names. State controllers
 * pair a worker with a state name string. Every registration is per lifetime scope, so a worker
 * referenced from several places, such as LockFooter, is one shared instance within a scope.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Footer.Worker;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Slot.Slot73.Worker;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Worker;
using TelmeRia.Slot.Slot.Slot277.Progress.Workers;
using TelmeRia.Slot.Slot.Slot311.Actions;
using TelmeRia.Slot.Slot.Slot311.Actions.Component;
using TelmeRia.Slot.Slot.Slot311.Progressive.Bonus;
using TelmeRia.Slot.Slot.Slot311.Progressive.Minigame;
using TelmeRia.Slot.Slot.Slot311.StateMachine;

namespace TelmeRia.Slot.Slot.Slot311.Modules
{
    public class Slot311StateMachineModule : Module
    {
        /// <summary>
        /// Each constant holds its own name through nameof. As a result, the nameof(Workers.X) used
        /// below and Workers.X yield the same string, and renaming a constant also renames its
        /// registration key everywhere.
        /// </summary>
        private static class Workers
        {
            public const string Delay = nameof(Delay);
            public const string LockFooter = nameof(LockFooter);
            public const string UnlockFooter = nameof(UnlockFooter);
            public const string ScatterIcons = nameof(ScatterIcons);
            public const string ScatterIconsRecovery = nameof(ScatterIconsRecovery);
            public const string FreeSpinWinLine = nameof(FreeSpinWinLine);
            public const string Progression = nameof(Progression);
            public const string MiniGame = nameof(MiniGame);
            public const string MiniGameRecovery = nameof(MiniGameRecovery);
            public const string BonusReset = nameof(BonusReset);
            public const string FsReTrigger = nameof(FsReTrigger);
        }

        /// <summary>
        /// This is the key for the re-trigger action provider. Its registration and the FsReTrigger
        /// worker's parameter both use this string, so the two must stay in step.
        /// </summary>
        private class ActionProviders
        {
            public const string StopSlotFreeSpinsReTrigger = nameof(StopSlotFreeSpinsReTrigger);
        }
        
        protected override void Load(ContainerBuilder builder)
        {
            // All three behaviors are registered as IStateMachineBehavior. Autofac hands every one
            // of them to a consumer of IEnumerable<IStateMachineBehavior>, while a single resolve
            // gets the last one registered.
            builder
                .RegisterType<Slot311ProgressStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            
            builder
                .RegisterType<Slot311ScatterStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            
            builder
                .RegisterType<Slot311FreeSpinsStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            
            // This replaces FreeSpinAnimationComponent with the Slot311 subclass and feeds it the
            // sound model registered under the name FreeSpinsSounds.
            builder.RegisterType<Slot311FreeSpinAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();

            // The re-trigger worker receives its action provider by name, not by type, so it gets
            // the Slot311 re-trigger stop provider registered next rather than any other
            // ISlotActionProvider.
            builder.RegisterType<Slot311AnimationWorker>()
                .Named<IWorker>(nameof(Workers.FsReTrigger))
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.StopSlotFreeSpinsReTrigger))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311FreeSpinReTriggerStopActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.StopSlotFreeSpinsReTrigger)
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();

            // The recovery chain lists LockFooter, then Delay, then the ScatterIcons composite.
            // ScatterIcons itself starts with LockFooter, so the same per-scope LockFooter
            // instance appears twice in this chain.
            builder.Register(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>(nameof(Workers.LockFooter)),
                    c.ResolveNamed<IWorker>(nameof(Workers.Delay)),
                    c.ResolveNamed<IWorker>(nameof(Workers.ScatterIcons)))).Named<IWorker>(nameof(Workers.ScatterIconsRecovery))
                .InstancePerLifetimeScope();

            // ScatterIcons pairs the footer lock with the Slot290 re-spin feature worker. That
            // worker is resolved by type, not by name.
            builder.Register(c => new CompositeSequenceWorker(
                c.ResolveNamed<IWorker>(nameof(Workers.LockFooter)),
                c.Resolve<Slot290ReSpinFeatureProcessWorker>()))
                .Named<IWorker>(nameof(Workers.ScatterIcons))
                .InstancePerLifetimeScope();

            // TypedParameter fills the DelayWorker constructor parameter of type int with 500.
            builder.RegisterType<DelayWorker>()
                .WithParameter(TypedParameter.From(500))
                .InstancePerLifetimeScope()
                .Named<IWorker>(nameof(Workers.Delay));
            
            // This worker is registered under its own type and without a name so that the
            // ScatterIcons lambda can resolve it with Resolve<T>.
            builder.RegisterType<Slot290ReSpinFeatureProcessWorker>()
                .InstancePerLifetimeScope();
            
            // LockFooter and UnlockFooter reuse the shared footer workers. LockFooter opens both
            // scatter chains, and UnlockFooter is attached below to the MiniGame to RegularSpin
            // transition.
            builder.RegisterType<FooterToBusySpinWorker>()
                .Named<IWorker>(nameof(Workers.LockFooter))
                .InstancePerLifetimeScope();

            builder.RegisterType<FooterToIdleSpinWorker>()
                .Named<IWorker>(nameof(Workers.UnlockFooter))
                .InstancePerLifetimeScope();

            // FreeSpinWinLine and Progression use worker types from the Slot73 and Slot277
            // namespaces; only their registration keys tie them into this game's state machine.
            builder.RegisterType<Slot73FreeSpinsWinLinesWorker>()
                .Named<IWorker>(nameof(Workers.FreeSpinWinLine))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot277ProgressWorker>()
                .Named<IWorker>(nameof(Workers.Progression))
                .InstancePerLifetimeScope();

            // ForKeyed with a string key selects the same registration as ForNamed, so this
            // provider also gets the FreeSpinsSounds model. It is registered unnamed, as the
            // provider typed for WinLineActionType.
            builder.RegisterType<Slot311FreeSpinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();

            // The normal and recovery mini-game workers are separate registrations, so the
            // MiniGame and MiniGameRecovery states below each get their own worker.
            builder.RegisterType<Slot311MinigameWorker>()
                .Named<IWorker>(nameof(Workers.MiniGame))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot311MinigameRecoveryWorker>()
                .Named<IWorker>(nameof(Workers.MiniGameRecovery))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311BonusResetWorker>()
                .Named<IWorker>(nameof(Workers.BonusReset))
                .InstancePerLifetimeScope();

            // Each WorkerTransitionController pairs one worker with one transition, identified by
            // the transition type and its from and to state names. Here the re-trigger worker is
            // attached to MakeRequest to Stop.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(nameof(Workers.FsReTrigger)))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            // The win-line worker is attached to Stop to FreeSpin here and to Stop to
            // EndOfFreeSpins below. Within a scope both transitions share one instance.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(nameof(Workers.FreeSpinWinLine)))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin")))
                .InstancePerLifetimeScope();

            // Leaving MiniGame for RegularSpin through the conditional response transition runs
            // the footer unlock.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(nameof(Workers.UnlockFooter)))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>("MiniGame", "RegularSpin")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(nameof(Workers.FreeSpinWinLine)))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToEndFreeSpin<SpinResponse>>("Stop", "EndOfFreeSpins")))
                .InstancePerLifetimeScope();

            // State controllers take a worker plus a state name string. The state name does not
            // have to equal the worker key, as the Progression worker under Progress and
            // ScatterIcons under TriggerFreeSpins show.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(nameof(Workers.BonusReset)))
                .WithParameter(TypedParameter.From("BonusReset"))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(nameof(Workers.MiniGame)))
                .WithParameter(TypedParameter.From("MiniGame"))
                .InstancePerLifetimeScope();

            // The recovery state gets the recovery worker rather than the normal MiniGame worker.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(nameof(Workers.MiniGameRecovery)))
                .WithParameter(TypedParameter.From("MiniGameRecovery"))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(nameof(Workers.Progression)))
                .WithParameter(TypedParameter.From("Progress"))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(nameof(Workers.ScatterIcons)))
                .WithParameter(TypedParameter.From("TriggerFreeSpins"))
                .InstancePerLifetimeScope();
            
            // ScattersRecovery uses the longer recovery chain, which adds the footer lock and
            // delay ahead of the ScatterIcons sequence that TriggerFreeSpins runs directly.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(nameof(Workers.ScatterIconsRecovery)))
                .WithParameter(TypedParameter.From("ScattersRecovery"))
                .InstancePerLifetimeScope();
        }
    }
}
