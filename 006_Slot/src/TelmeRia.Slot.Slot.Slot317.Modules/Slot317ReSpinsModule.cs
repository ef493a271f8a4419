/*
 * Wires the re-spins feature into an Autofac container by loading four popup modules and then
 * registering workers, controllers, sticky-icon rendering and action providers. Each worker is
 * registered under a name from Workers and paired with a transition controller that binds it to
 * one transition type and a from/to state pair. Action providers are registered under names from
 * ActionProviders, and consumers reach them through ResolvedParameter.ForNamed, so a misspelt name
 * only fails at resolve time. Almost every registration is InstancePerLifetimeScope, so consumers
 * within one scope share instances.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Popups.ReSpins.Modules.Infra;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SplitedPopups;
using TelmeRia.Shared.Slot.RespinsSlot.Info;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Respins;
using TelmeRia.Slot.Slot.Slot252.Transitions;
using TelmeRia.Slot.Slot.Slot280.ReSpins.Controller;
using TelmeRia.Slot.Slot.Slot280.StateMachine.Workers.ReSpins;
using TelmeRia.Slot.Slot.Slot317.ActionProviders.ReSpins;
using TelmeRia.Slot.Slot.Slot317.ReSpins;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot317.StateMachine.Workers.ReSpins;
using Slots.Common.Machines.Resources;
using RespinsTransitions = TelmeRia.Slot.RespinsSlot.Transitions;

namespace TelmeRia.Slot.Slot.Slot317.Modules
{
    using ReelNetAPI = TelmeRia.Core.ReelNetAPI;
    internal class Slot317ReSpinsModule : Module
    {
        /// <summary>
        /// Registration names for workers; nameof makes each value equal its identifier, so
        /// SlotStop is "SlotStop". A type registered only with Named is reachable just by that
        /// name, not as a plain IWorker or as its own type.
        /// </summary>
        private class Workers
        {
            public const string SlotStop = nameof(SlotStop);

            public const string BeginReSpins = nameof(BeginReSpins);

            public const string EndReSpins = nameof(EndReSpins);

            public const string RespinPreProcess = nameof(RespinPreProcess);

            public const string RespinProcess = nameof(RespinProcess);

            public const string RespinsRecovery = nameof(RespinsRecovery);

            public const string RespinsRetrigger = nameof(RespinsRetrigger);
        }

        /// <summary>
        /// Names for action provider registrations; unlike Workers this class is public, so code
        /// outside the module can use the same strings.
        /// </summary>
        public class ActionProviders
        {
            public const string StartReSpin = nameof(StartReSpin);

            public const string StopReSpin = nameof(StopReSpin);

            public const string StartBonusReel = nameof(StartBonusReel);
        }

        protected override void Load(ContainerBuilder builder)
        {
            // Autofac matches services at resolve time, so the order of these calls only matters
            // when two registrations claim the same service, where the later one becomes the
            // default.
            builder.RegisterModule<ReSpinPopupsCommonModule>();
            builder.RegisterModule<SplitedPopupsReSpinsStartPopupModule>();
            builder.RegisterModule<SplitedPopupsReSpinsEndPopupModule>();
            builder.RegisterModule<ReSpinsInfoPopupModule>();

            // The order of the helper calls does not break named lookups: workers here ask for
            // providers registered later, which works because ForNamed is resolved only when the
            // worker is built.
            RegisterWorkers(builder);

            RegisterControllers(builder);

            RegisterStickyRenderers(builder);

            RegisterActionProviders(builder);
        }

        private void RegisterControllers(ContainerBuilder builder)
        {
            builder.RegisterType<Slot317ReSpinsWinAnimationController>().InstancePerLifetimeScope();
            
            // The anticipation controller named "Slot317MegaJackpot" must be registered somewhere
            // in the container, or resolving this controller fails.
            builder.RegisterType<Slot317BonusReelController>()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.StartBonusReel))
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation.ISocialJackpotItemAnticipationController>("Slot317MegaJackpot"))
                .InstancePerLifetimeScope();

            // A lambda builds the panel with a new Slot317RespinCounterNameConvention and the
            // delay from Slot317RespinConfig, which must itself be resolvable. One registration
            // exposed as itself and as ISlot137RespinCounterPanel gives both services the same
            // instance within a scope.
            builder.Register(c => new Slot137RespinCounterPanelComponent(new Slot317RespinCounterNameConvention(), c.Resolve<Config.Slot317RespinConfig>().RespinCounterUpdateDelay))
                .AsSelf()
                .As<ISlot137RespinCounterPanel>()
                .InstancePerLifetimeScope();

            // Exposed only as ISlot280ReSpinsController, not as its own type; it shares the scoped
            // StopReSpin provider with the slot-stop worker.
            builder.RegisterType<Slot317ReSpinsController>()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.StopReSpin))
                .As<ISlot280ReSpinsController>()
                .InstancePerLifetimeScope();
        }

        private void RegisterWorkers(ContainerBuilder builder)
        {
            builder.RegisterType<Slot317BeginReSpinsSlotStopWorker>()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.StopReSpin))
                .Named<IWorker>(Workers.SlotStop)
                .InstancePerLifetimeScope();

            // Each transition controller is an unnamed ITransitionController, so all of them
            // coexist as implementations of that service; the TypedParameter supplies the
            // TransitionIndex built from the transition type and its from and to states, here
            // MakeRequest to Stop.
            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.SlotStop))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<RespinsTransitions.MakeRequestToStopBeginRespins<ReelNetAPI.SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot280BeginReSpinsWorker>()
                .Named<IWorker>(Workers.BeginReSpins)
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BeginReSpins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<RespinsTransitions.BeginRespinsToRespins<ReelNetAPI.SpinResponse>>("BeginRespins", "Respins")))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot280EndReSpinsWorker>()
                .Named<IWorker>(Workers.EndReSpins)
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndReSpins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<RespinsTransitions.StopToEndRespins<ReelNetAPI.SpinResponse>>("Stop", "EndOfRespins")))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot317ReSpinsStartSpinWorker>()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.StartReSpin))
                .Named<IWorker>(Workers.RespinPreProcess)
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinPreProcess))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<RespinsTransitions.RespinsToMakeRequest>("Respins", "MakeRequest")))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot280RespinProcessWorker>()
                .Named<IWorker>(Workers.RespinProcess)
                .InstancePerLifetimeScope();

            // The RespinProcess worker backs two transitions with the same MakeRequest to Stop
            // pair that differ only in transition type; being scoped, both controllers hold the
            // same worker instance.
            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinProcess))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<RespinsTransitions.MakeRequestToStopRespins<ReelNetAPI.SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinProcess))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<RespinsTransitions.MakeRequestToEndRespins<ReelNetAPI.SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot280RespinsRecoveryWorker>()
                .Named<IWorker>(Workers.RespinsRecovery)
                .InstancePerLifetimeScope();

            // Recovery uses WorkerTransitionFixTokenWorkaroundController, and one recovery worker
            // covers two entries from InitGame: the Slot252 re-spins recovery transition and the
            // core InitToBonusRecovery transition.
            builder.RegisterType<WorkerTransitionFixTokenWorkaroundController>().As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinsRecovery))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Slot252.Transitions.Slot252InitToRespinsRecoveryTransition<ReelNetAPI.SpinResponse>>("InitGame", "RespinsRecovery")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionFixTokenWorkaroundController>().As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinsRecovery))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<TelmeRia.Core.BaseGame.GameStateMachine.Transitions.InitToBonusRecovery<ReelNetAPI.SpinResponse>>("InitGame", "BonusRecovery")))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot280RespinsRetriggerWorker>()
                .Named<IWorker>(Workers.RespinsRetrigger)
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinsRetrigger))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Slot252.Transitions.Slot252StopToRespinsRetriggerTransition<ReelNetAPI.SpinResponse>>("Stop", "Respins")))
                .InstancePerLifetimeScope();
        }
        
        private void RegisterStickyRenderers(ContainerBuilder builder)
        {
            builder.RegisterType<Slot317StickyIconRendererComponent>().InstancePerLifetimeScope();

            // The factory takes the StickyIconsByTag table from Slot317StickyIconConfig and the
            // resolved ISlotUiControlFactory, and is exposed only through its interface.
            builder.Register(c => new Slot317StickyIconFactory(c.Resolve<Config.Slot317StickyIconConfig>().StickyIconsByTag, c.Resolve<ISlotUiControlFactory>()))
                .As<ISlot317StickyIconFactory>()
                .InstancePerLifetimeScope();

            // ExternallyOwned with the default per-dependency lifetime: every resolve yields a new
            // renderer that the container will not dispose, so the code that resolves it owns its
            // cleanup.
            builder.RegisterType<Slot317StickyIconRenderer>().ExternallyOwned();
        }
        
        private void RegisterActionProviders(ContainerBuilder builder)
        {
            // The IReelSoundModel constructor parameter here and in the stop providers below is
            // filled from the registration keyed "RegularSounds", not from the default
            // IReelSoundModel.
            builder.RegisterType<Slot317BeginReSpinsWinLineActionProvider>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .As<ISlotActionProvider<Actions.Lines.WinLineActionType>>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot317StartReSpinActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.StartReSpin)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot317StartBonusReelActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.StartBonusReel)
                .InstancePerLifetimeScope();

            // With no As or Named call this provider is registered under its own type only, so
            // consumers must depend on the concrete class.
            builder.RegisterType<Slot317StopBonusReelActionProvider>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            // StopReSpin is the name that both the slot-stop worker and Slot317ReSpinsController
            // request.
            builder.RegisterType<Slot317ReSpinSlotStopActionProvider>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .Named<ISlotActionProvider>(ActionProviders.StopReSpin)
                .InstancePerLifetimeScope();
        }
    }
}
