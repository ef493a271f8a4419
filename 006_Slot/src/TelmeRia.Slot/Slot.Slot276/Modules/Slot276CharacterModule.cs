/*
 * Registers the character feature's parts with Autofac: data services, workers, a glow panel view
 * controller, two stage-bound state controllers and one transition controller. Every registration
 * uses InstancePerLifetimeScope, so within one scope every request for a component returns the
 * same instance. Most workers are exposed both as their own type, which lets the composite lambdas
 * below resolve them by concrete class, and as IWorker. The message appearing and disappearing
 * workers are built by hand because they take the message view controller through the named
 * "CharacterMessage" service registered at the end.
 */
using Autofac;

using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Coins;
using TelmeRia.Shared.Slot.Footer.Worker;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

using Slots.Common.StagesBase;

using TelmeRia.Slot.Slot.Slot276.Characters;
using TelmeRia.Slot.Slot.Slot276.Characters.Hunter;
using TelmeRia.Slot.Slot.Slot276.Characters.ViewControllers;
using TelmeRia.Slot.Slot.Slot276.FreeSpins;
using TelmeRia.Slot.Slot.Slot276.Footer;

namespace TelmeRia.Slot.Slot.Slot276.Modules
{
    /// <summary>
    /// Character module
    /// </summary>
    public class Slot276CharacterModule : Module
    {
        #region Protected methods

        /// <summary>
        /// Override this to add registrations to the component registry.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Load is called just before the <see cref="ContainerBuilder"/>
        /// is configured into an actual container. This lets you register
        /// things like adapters or decorators and have them applied to all
        /// the registered components. In addition, because modules are additive,
        /// this gives you a chance to execute other registrations that may need to be
        /// performed when your module is added to the container.
        /// </para>
        /// </remarks>
        /// <param name="builder">The builder through which components can be
        /// registered.</param>
        protected override void Load(ContainerBuilder builder)
        {
            // The character data services are registered only under their concrete types, so
            // consumers must ask for the class itself, and they share one instance per scope.
            builder.RegisterType<Slot276CharacterFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276CharacterProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276BadgeDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276CharacterRepository>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276CharacterCleaner>().InstancePerLifetimeScope();

            // Because AsSelf and As<IWorker> sit on one registration, resolving the concrete type
            // or IWorker in the same scope gives the same object. Resolving IEnumerable<IWorker>
            // returns this worker together with every other IWorker registration.
            builder.RegisterType<Slot276CharacterCleaningWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276GravestoneDisabledWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276GravestoneDisappearingWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276GravestoneAppearingWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276GravestoneResettingWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276FreeSpinsNextWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276KeysDisappearingWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276KeysAppearingWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276ProgressReducingWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276GlowPanelDisappearingWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            // The glow panel view controller is registered only as itself, so it does not appear
            // among the IWorker services.
            builder.RegisterType<Slot276GlowPanelViewController>().InstancePerLifetimeScope();

            // These win and balance workers follow the same dual registration as the workers
            // above.
            builder.RegisterType<Slot276TotalWinResetWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276CharacterTotalWinUpdatingWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276FeatureBalanceUpdatingWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            // As<ISlotCoinsController> replaces the default self registration, so the coins
            // controller can only be resolved through its interface, not as SlotCoinsController.
            builder.RegisterType<SlotCoinsController>().As<ISlotCoinsController>().InstancePerLifetimeScope();

            // The synchronization component is registered only under its concrete type.
            builder.RegisterType<Slot276CharacterSynchronizationComponent>().InstancePerLifetimeScope();

            // First you can see characters(gravestones) which can be disabled because of any reason
            // Then you can see message about bonus win and creterias displaying
            builder.RegisterType<Slot276CharacterMessageDisabledWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            // Hide message about win and criterias
            builder.Register(c => new Slot276CharacterMessageDisappearingWorker(c.ResolveNamed<ISlot276CharacterMessageViewController>("CharacterMessage")))
                .AsSelf().As<IWorker>().InstancePerLifetimeScope();
            // Show message about win and criterias
            builder.Register(c => new Slot276CharacterMessageAppearingWorker(c.ResolveNamed<ISlot276CharacterMessageViewController>("CharacterMessage")))
                .AsSelf().As<IWorker>().InstancePerLifetimeScope();
            // The character sound workers follow the same dual registration as the other workers.
            builder.RegisterType<Slot276CharacterBackgroundSoundWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276CharacterSoundDisableWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            // The state controller for the stage named by nameof(eSlot276Stage.EndOfFreeSpins)
            // wraps its workers in CompositeSequenceWorker in the order listed. Moving an entry
            // moves its step within the end-of-free-spins flow. The stage string comes from the
            // enum member name, so renaming that member changes the stage this controller is tied
            // to.
            builder.Register(c => new WorkerStateMachineController(new CompositeSequenceWorker(c.Resolve<Slot276DisableFsIndicatorWorker>(),
                                                                                               c.Resolve<Slot276EndFreeSpinsWorker>(),
                                                                                               c.Resolve<Slot276CharacterCleaningWorker>(),
                                                                                               c.Resolve<Slot276CharacterMessageDisabledWorker>(),
                                                                                               c.Resolve<Slot276GravestoneAppearingWorker>(),
                                                                                               c.Resolve<Slot276KeysAppearingWorker>(),
                                                                                               c.Resolve<Slot276GravestoneResettingWorker>(),
                                                                                               c.Resolve<Slot276GlowPanelDisappearingWorker>(),
                                                                                               c.Resolve<Slot276FreeSpinBgSoundStopWorker>(),
                                                                                               c.Resolve<Slot276CharacterSoundDisableWorker>(),
                                                                                               c.Resolve<Slot276FooterUnlockingWorker>()),
                                                                                               c.Resolve<IStageHolder>(),
                                                                                               nameof(eSlot276Stage.EndOfFreeSpins)))
                .As<IStateMachineStateController>().InstancePerLifetimeScope();
            // The FreeSpinRecovery controller passes its workers to CompositeParallelWorker rather
            // than to the sequence composite. Both state controllers are registered as
            // IStateMachineStateController, so a consumer must take the collection to get both.
            // Resolving a single instance returns only the last registration.
            builder.Register(c => new WorkerStateMachineController(new CompositeParallelWorker(c.Resolve<FooterToBusySpinWorker>(),
                                                                                               c.Resolve<Slot276GravestoneDisappearingWorker>(),
                                                                                               c.Resolve<Slot276KeysDisappearingWorker>(),
                                                                                               c.Resolve<Slot276FreeSpinBgSoundStartWorker>(),
                                                                                               c.Resolve<Slot276CharacterTotalWinUpdatingWorker>(),
                                                                                               c.Resolve<Slot276HunterBadgeWorker>()),
                                                                                               c.Resolve<IStageHolder>(),
                                                                                               nameof(eSlot276Stage.FreeSpinRecovery)))
                .As<IStateMachineStateController>().InstancePerLifetimeScope();
            // This transition controller runs only FooterToBusySpinWorker. Its TransitionIndex is
            // built from the StopToFreeSpin<SpinResponse> transition type and the ExtraWin and
            // FreeSpin stage names, so it applies only to that transition between those two
            // stages.
            builder.Register(c => new WorkerTransitionController(c.Resolve<FooterToBusySpinWorker>(), c.Resolve<IStageHolder>(), TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>(nameof(eSlot276Stage.ExtraWin), nameof(eSlot276Stage.FreeSpin))))
                .As<ITransitionController>().InstancePerLifetimeScope();
            // The "CharacterMessage" name must match the key used in the ResolveNamed calls above,
            // or building those two message workers fails. Because there is a single registration
            // per scope, both message workers and any direct request for the concrete class share
            // one view controller.
            builder.RegisterType<Slot276CharacterMessageViewController>().AsSelf()
                .Named<ISlot276CharacterMessageViewController>("CharacterMessage").InstancePerLifetimeScope();
        }

        #endregion
    }
}
