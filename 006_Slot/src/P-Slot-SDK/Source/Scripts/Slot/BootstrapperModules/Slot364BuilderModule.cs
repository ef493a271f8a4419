/*
 * Extends the Slot275 container setup with the services of the Slot364 game. Load runs the base
 * registrations first, then adds popup, footer, highlight and transition services on top.
 * RegisterSlotSpecific wires the footer, the scatter win lines and the jackpot-related animations
 * to the dependencies named "Slot364MegaJackpot". When a service is registered more than once,
 * Autofac returns the later registration for a single resolve. All services here except the two
 * ExternallyOwned popup controllers are scoped per lifetime scope, so consumers in one scope share
 * one instance.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot275.FreeSpins;
using TelmeRia.Slot.Slot.Slot275.Jackpot;
using TelmeRia.Slot.Slot.Slot364;
using TelmeRia.Slot.Slot.Slot364.Popups;
using TelmeRia.Slot.Slot.Slot364.WinLines;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot364BuilderModule : Slot275BuilderModule
    {
        /// <summary>
        /// Keeps the worker key in one constant, so the Named registration and the
        /// ResolvedParameter.ForNamed lookup in RegisterTransitions cannot drift apart. Because of
        /// nameof, the value is the text ProcessJackpotWorker.
        /// </summary>
        public static class Workers
        {
            public const string ProcessJackpotWorker = nameof(ProcessJackpotWorker);
        }

        protected override void Load(ContainerBuilder builder)
        {
            // The base registrations run first, so any service repeated below is the later
            // registration and wins a single resolve.
            base.Load(builder);
            builder
                .RegisterType<Slot364ScatterLandingSoundComponent>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot364JackpotPopupController>()
                .As<ISlot275JackpotPopupController>()
                .InstancePerLifetimeScope();

            // No lifetime is set, so each resolve creates a new instance. ExternallyOwned stops
            // the container from disposing it, which leaves disposal to the caller.
            builder
                .RegisterType<Slot364StartFreeSpinsPopupController>()
                .ExternallyOwned();

            builder
                .RegisterType<Slot364EndFreeSpinsPopupController>()
                .ExternallyOwned();

            builder
                .RegisterType<Slot364PopupFacade>()
                .As<ISlot275PopupFacade>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot364FooterEventSenderComponent>()
                .As<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();

            RegisterTransitions(builder);

            // The highlight controller is exposed through this factory as ISlotControllerFactory
            // and also directly by its own type below. Direct resolves within one scope get the
            // same instance.
            builder
                .RegisterType<SlotControllerFactory<Slot364HighlightController>>()
                .As<ISlotControllerFactory>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot364HighlightController>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Adds two ITransitionController registrations. Resolving all ITransitionController
        /// services yields both, while a single resolve yields the last one.
        /// </summary>
        private void RegisterTransitions(ContainerBuilder builder)
        {
            builder
                .RegisterType<Slot364FreeSpinStartTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot364ProcessJackpotWorker>()
                .Named<IWorker>(Workers.ProcessJackpotWorker)
                .InstancePerLifetimeScope();

            // The worker transition gets the jackpot worker for its IWorker parameter and a
            // TransitionIndex built from the conditional SpinResponse transition type and the
            // strings "Stop" and "Jackpot". Changing the worker key or those strings breaks this
            // wiring.
            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ProcessJackpotWorker))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>("Stop", "Jackpot")));
        }

        protected override void RegisterSlotSpecific(ContainerBuilder builder)
        {
            builder.RegisterModule<Slot364SocialJackpotModule>();
            builder
                .RegisterType<Slot364FooterComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();
            // This provider receives the IReelSoundModel keyed "RegularSounds", not an unkeyed
            // IReelSoundModel registration.
            builder
                .RegisterType<Slot364ScatterWinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForKeyed<TelmeRia.Core.Sounds.IReelSoundModel>("RegularSounds"));

            // A single instance per scope is exposed as both FreeSpinAnimationComponent and
            // ISlotActionProvider, so both lookups share its state.
            builder
                .RegisterType<Slot364FreeSpinAnimationComponent>()
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation.ISocialJackpotItemAnticipationController>("Slot364MegaJackpot"))
                .As<TelmeRia.Slot.Actions.Lines.Animations.FreeSpinAnimationComponent>()
                .As<TelmeRia.Slot.Actions.ISlotActionProvider>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot364ScatterAnimationComponent>()
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation.ISocialJackpotItemAnticipationController>("Slot364MegaJackpot"))
                .As<TelmeRia.Slot.Actions.Lines.Animations.ScatterAnimationComponent>()
                .InstancePerLifetimeScope();

            // Registered only by its own type. It needs two dependencies named Slot364MegaJackpot:
            // the item controller and the anticipation controller.
            builder
                .RegisterType<Slot364SocialJackpotController>().InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller.ISocialJackpotItemController>("Slot364MegaJackpot"))
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation.ISocialJackpotItemAnticipationController>("Slot364MegaJackpot"));
        }
    }
}
