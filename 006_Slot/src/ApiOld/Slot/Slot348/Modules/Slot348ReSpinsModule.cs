/*
 * Builds the Slot348 re-spin flow in Autofac: the start and end popup modules, the start and stop
 * action providers, and the workers that run when re-spins begin, on each spin and at the end.
 * Workers are either bound to a state through WorkerStateMachineController with a state string
 * ("BeginRespins", "RespinsRecovery", "EndOfRespins") or to a transition through
 * WorkerTransitionController with a TransitionIndex. Steps that must run in order are chained in a
 * CompositeSequenceWorker built by a lambda. The lambda resolves its parts only when the composite
 * itself is resolved. Registrations find each other by the string names held in the three nested
 * constant classes.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.ReSpins.Modules.Infra;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SingleStructure;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.StickyIcons;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot339.ReSpins;
using TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot348.FreeSpins.Workers;
using TelmeRia.Slot.Slot.Slot348.Jackpots.Workers;
using TelmeRia.Slot.Slot.Slot348.ReSpins.ActionProviders;
using TelmeRia.Slot.Slot.Slot348.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot348.ReSpins.Workers;

namespace TelmeRia.Slot.Slot.Slot348.Modules
{
    public class Slot348ReSpinsModule : Module
    {

        /// <summary>
        /// The lambda registrations resolve their parts at resolve time, so a part may be
        /// registered after the composite that uses it; that happens in RegisterEndReSpins.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            RegisterReSpinPopups(builder);
            RegisterSlotActionProviders(builder);
            RegisterBeginReSpins(builder);
            RegisterReSpins(builder);
            RegisterEndReSpins(builder);
        }


        private void RegisterReSpins(ContainerBuilder builder)
        {
            // The same worker type is registered twice under different names, and each
            // registration is given a different named action provider, so the start and stop steps
            // get separate instances.
            builder.RegisterType<Slot339ReSpinRunActionWorker>()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.ReSpinStart))
                .Named<IWorker>(Workers.ReSpinStartSpin)
                .InstancePerLifetimeScope();

            // FromType ties the start-spin worker to the RespinsToMakeRequest transition, labelled
            // from "Respins" to "MakeRequest".
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStartSpin))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<RespinsToMakeRequest>("Respins", "MakeRequest")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();




            builder.RegisterType<Slot339ReSpinRunActionWorker>()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.ReSpinStop))
                .Named<IWorker>(Workers.ReSpinStopSpin)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot348ReSpinIndicatorWorker>()
                .InstancePerLifetimeScope();

            // Runs the stop-spin worker first, then the re-spin indicator worker; both are
            // resolved from the context when the composite is first built in a scope.
            builder.Register(c => new CompositeSequenceWorker(
                          c.ResolveNamed<IWorker>(Workers.ReSpinStopSpin),
                          c.Resolve<Slot348ReSpinIndicatorWorker>()))
        .Named<IWorker>(CompositeWorkers.ReSpinStop)
        .InstancePerLifetimeScope();

            // This and the next controller wrap the same named composite on two transition types
            // that both carry the labels "MakeRequest" to "Stop"; within one scope they share that
            // composite instance.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(CompositeWorkers.ReSpinStop))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<MakeRequestToStopRespins<SpinResponse>>("MakeRequest", "Stop")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(CompositeWorkers.ReSpinStop))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<MakeRequestToEndRespins<SpinResponse>>("MakeRequest", "Stop")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot348ReSpinsRecoveryWorker>()
                .Named<IWorker>(Workers.ReSpinsRecovery)
                .InstancePerLifetimeScope();

            // Binds the recovery worker to the state named "RespinsRecovery".
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinsRecovery))
                .WithParameter(new TypedParameter(typeof(string), "RespinsRecovery"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // Exposed as the interface and as itself from one registration, so both lookups return
            // one instance per scope.
            builder.RegisterType<Slot348ReSpinStickyIconsController>()
                .As<ISlot348ReSpinStickyController>()
                .AsSelf()
                .InstancePerLifetimeScope();


            builder.RegisterType<Slot348ReSpinIconFactory>()
                .InstancePerLifetimeScope();

            // The sticky icon position provider is reused from the Slot339 re-spin code.
            builder.RegisterType<Slot339StickyIconPositionProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot348CashIconValueProvider>()
                .InstancePerLifetimeScope();
        }


        private void RegisterSlotActionProviders(ContainerBuilder builder)
        {
            // Both providers receive the sound model registered as "FreeSpinsSounds"; the start
            // provider also receives the "Slot348MegaJackpot" anticipation controller.
            builder.RegisterType<Slot348ReSpinsSlotStopActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.ReSpinStop)
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot348ReSpinsSlotStartActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.ReSpinStart)
                .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>("Slot348MegaJackpot"))
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();
        }

        private void RegisterBeginReSpins(ContainerBuilder builder)
        {
            builder.RegisterType<Slot348BeginReSpinsWorker>()
                .InstancePerLifetimeScope();

            // Runs the worker named "Popup_TriggerReSpins_ShowPopup" first, then the begin worker.
            // That name is looked up only when the composite is resolved, so it must be registered
            // in the container by then.
            builder.Register(c => new CompositeSequenceWorker(
                          c.ResolveNamed<IWorker>("Popup_TriggerReSpins_ShowPopup"),
                          c.Resolve<Slot348BeginReSpinsWorker>()))
        .Named<IWorker>(CompositeWorkers.ReSpinsStart)
        .InstancePerLifetimeScope();

            // Binds the begin composite to the state named "BeginRespins".
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(CompositeWorkers.ReSpinsStart))
                .WithParameter(new TypedParameter(typeof(string), "BeginRespins"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }

        private void RegisterEndReSpins(ContainerBuilder builder)
        {
            builder.RegisterType<Slot348ReSpinWinAnimationWorker>()
                .InstancePerLifetimeScope();




            // End sequence, in order: win animation, all-jackpot processing, social jackpot,
            // jackpot popups, the end-re-spins worker, then the end popup. Reordering the
            // arguments changes the order these steps run.
            builder.Register(c => new CompositeSequenceWorker(
                           c.Resolve<Slot348ReSpinWinAnimationWorker>(),
                           c.Resolve<Slot348ProcessAllJackpotsWorker>(),
                           c.Resolve<Slot348ProcessSocialJackpotWorker>(),
                           c.ResolveNamed<IWorker>("Popup_Jackpot_ProcessAllPopups"),
                           c.ResolveNamed<IWorker>(Workers.EndReSpins),
                          c.ResolveNamed<IWorker>("Popup_EndReSpins_ShowPopup")))
        .Named<IWorker>(CompositeWorkers.ReSpinsEnd)
        .InstancePerLifetimeScope();


            

            // Registered by name, because the composite above fetches it through the
            // Workers.EndReSpins key rather than by type.
            builder.RegisterType<Slot348EndReSpinsWorker>()
                .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>("Slot348MegaJackpot"))
                .Named<IWorker>(Workers.EndReSpins)
                .InstancePerLifetimeScope();

            // Both jackpot workers are resolved by type in the composite above; they use the same
            // "Slot348MegaJackpot" name but ask for different services, so they get different
            // components.
            builder.RegisterType<Slot348ProcessAllJackpotsWorker>().WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>("Slot348MegaJackpot"))
                .InstancePerLifetimeScope();



            builder.RegisterType<Slot348ProcessSocialJackpotWorker>()
                .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemController>("Slot348MegaJackpot"))
                .InstancePerLifetimeScope();

            // Binds the end composite to the state named "EndOfRespins".
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(CompositeWorkers.ReSpinsEnd))
                .WithParameter(new TypedParameter(typeof(string), "EndOfRespins"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }

        private void RegisterReSpinPopups(ContainerBuilder builder)
        {
            // Adds the shared re-spin popup module, then the start and end popup modules, each set
            // to close with a single click.
            builder.RegisterModule<ReSpinPopupsCommonModule>();

            builder.RegisterModule(new SingleStructureReSpinsStartPopupModule(PopupClosingStructureType.SingleClick));
            builder.RegisterModule(new SingleStructureReSpinsEndPopupModule(PopupClosingStructureType.SingleClick));
        }


        /// <summary>
        /// Names used only within this module. CompositeWorkers.ReSpinStop and
        /// ActionProviders.ReSpinStop hold the same text, but Autofac keys names per service type
        /// (IWorker vs ISlotActionProvider), so they do not collide.
        /// </summary>
        private class Workers
        {
            public const string BeginReSpins = nameof(BeginReSpins);
            public const string ReSpins = nameof(ReSpins);
            public const string EndReSpins = nameof(EndReSpins);
            public const string ReSpinsRecovery = nameof(ReSpinsRecovery);
            public const string ReSpinStartSpin = nameof(ReSpinStartSpin);
            public const string ReSpinStopSpin = nameof(ReSpinStopSpin);
            public const string ReSpinIndicator = nameof(ReSpinIndicator);
        }


        /// <summary>
        /// These names must differ from the Workers names, since both sets are used as IWorker
        /// keys; for example, "ReSpinStop" is kept apart from "ReSpinStopSpin".
        /// </summary>
        private class CompositeWorkers
        {
            public const string ReSpinsEnd = nameof(ReSpinsEnd);
            public const string ReSpinsStart = nameof(ReSpinsStart);
            public const string ReSpinStop = nameof(ReSpinStop);
        }


        private class ActionProviders
        {
            public const string ReSpinStop = nameof(ReSpinStop);
            public const string ReSpinStart = nameof(ReSpinStart);
        }

    }
}
