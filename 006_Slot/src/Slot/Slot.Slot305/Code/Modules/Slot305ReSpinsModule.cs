/*
 * Wires the slot's re-spins feature into Autofac. Load first registers the re-spin popups, the
 * action providers and the icon dimmer, changer and setter, and then calls RegisterWorkers,
 * RegisterControllers and RegisterStickyRenderers. Each worker is registered under a name from
 * Workers. A transition controller then picks up that worker through ResolvedParameter.ForNamed,
 * together with a TransitionIndex that names the from and to states, and is exposed as
 * ITransitionController, so a consumer resolving the collection receives every such controller.
 * Most registrations are InstancePerLifetimeScope, so every consumer within one scope shares a
 * single instance.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.ReSpins.Modules.Infra;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SingleStructure;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.RespinsSlot.Info;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Respins;
using TelmeRia.Slot.Slot.Slot252.Transitions;
using TelmeRia.Slot.Slot.Slot280.ReSpins;
using TelmeRia.Slot.Slot.Slot280.ReSpins.Controller;
using TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Frame;
using TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Sticky;
using TelmeRia.Slot.Slot.Slot280.Slots.WildHowl.StickyIcons.Frame;
using TelmeRia.Slot.Slot.Slot280.StateMachine.Workers.ReSpins;
using TelmeRia.Slot.Slot.Slot305.Animations.Actions;
using TelmeRia.Slot.Slot.Slot305.Config;
using TelmeRia.Slot.Slot.Slot305.ReSpins;
using TelmeRia.Slot.Slot.Slot305.ReSpins.IconSetter;
using TelmeRia.Slot.Slot.Slot305.ReSpins.IconsChanger;
using TelmeRia.Slot.Slot.Slot305.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot305.SlotSwitcher;
using System.Collections.Generic;
using StickyIconRenderer_Slot280 = TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Sticky.Slot280StickyIconRendererComponent;
using StickyFrameRenderer_Slot280 = TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Frame.Slot280IconFrameRendererComponent;

namespace TelmeRia.Slot.Slot.Slot305.Modules
{
    public class Slot305ReSpinsModule : Module
    {        
        /// <summary>
        /// These names are Autofac service keys, and each worker's Named registration must use the
        /// same constant as its controller's ForNamed lookup. A mismatch only shows up when the
        /// controller is resolved, as a missing named IWorker.
        /// </summary>
        private class Workers
        {
            public const string SlotStop = "SlotStop";
            public const string BeginReSpins = "BeginReSpins";
            public const string EndReSpins = "EndReSpins";
            public const string RespinPreProcess = "RespinPreProcess";
            public const string RespinProcess = "RespinProcess";
            public const string RespinsRecovery = "RespinsRecovery";
            public const string RespinsRetrigger = "RespinsRetrigger";
        }

        protected override void Load(ContainerBuilder builder)
        {
            // Info popups
            builder.RegisterModule<ReSpinPopupsCommonModule>();
            // The start and end popup modules are both built with
            // PopupClosingStructureType.Immediately.
            builder.RegisterModule(new SingleStructureReSpinsStartPopupModule(PopupClosingStructureType.Immediately));
            builder.RegisterModule(new SingleStructureReSpinsEndPopupModule(PopupClosingStructureType.Immediately));
            builder.RegisterModule<ReSpinsInfoPopupModule>();

            // Both action providers receive the IReelSoundModel keyed "RegularSounds" for their
            // IReelSoundModel parameter, and their other constructor parameters resolve normally.
            // Resolution throws if no registration with that key exists.
            builder.RegisterType<Slot280ReSpinsActionProvider>().WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds")).InstancePerLifetimeScope();
            builder.RegisterType<Slot305ActionProvider>().WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds")).InstancePerLifetimeScope();

            // The dimmer's parameters are matched by type alone, so every int parameter receives
            // RegularEngine and every IList<int> parameter receives DimmedIconsIds. Both values
            // are read when the dimmer is built, at most once per scope.
            builder.RegisterType<Slot305IconsDimmer>().WithParameter(
                new ResolvedParameter((p, c) => p.ParameterType == typeof(int),
                    (p, c) => c.Resolve<Slot305EngineIndexesProvider>().RegularEngine)).WithParameter(
                new ResolvedParameter((p, c) => p.ParameterType == typeof(IList<int>),
                    (p, c) => c.Resolve<Slot305IconsConfig>().DimmedIconsIds)).InstancePerLifetimeScope();

            // This uses the same engine index as the dimmer, but the IList<int> is a new
            // one-element list holding only EmptyIconId. The list is rebuilt each time a changer
            // is constructed.
            builder.RegisterType<Slot305IconsChanger>().WithParameter(
                new ResolvedParameter((p, c) => p.ParameterType == typeof(int),
                    (p, c) => c.Resolve<Slot305EngineIndexesProvider>().RegularEngine)).WithParameter(
                new ResolvedParameter((p, c) => p.ParameterType == typeof(IList<int>),
                    (p, c) => new List<int> {
                        c.Resolve<Slot305IconsConfig>().EmptyIconId
                })).InstancePerLifetimeScope();

            builder.RegisterType<Slot305IconsSetter>().InstancePerLifetimeScope();

            RegisterWorkers(builder);
            RegisterControllers(builder);
            RegisterStickyRenderers(builder);
        }

        private void RegisterControllers(ContainerBuilder builder)
        {
            // A lambda registration is used because the name convention is created inline and the
            // delay comes from Slot305RespinConfig. AsSelf plus As<ISlot137RespinCounterPanel>
            // means both services return the same instance within a scope.
            builder.Register(c => new Slot137RespinCounterPanelComponent(
                new Slot137RespinCounterNameConvention(),
                c.Resolve<Slot305RespinConfig>().RespinCounterUpdateDelay
                ))
                .AsSelf()
                .As<ISlot137RespinCounterPanel>()
                .InstancePerLifetimeScope();

            // This is a virtual hook, so a subclass can override it to replace or skip the
            // social-jackpot-specific controller registration.
            RegisterSocialJackpotSpecific(builder);
            builder.RegisterType<Slot305FiveIconsReSpinsController>().InstancePerLifetimeScope();
            // Only the conditional controller is exposed as ISlot280ReSpinsController. The
            // five-icons controller is registered as itself only, so it can be resolved only by
            // its concrete type.
            builder.RegisterType<Slot305FiveIconsReSpinsConditionalController>().As<ISlot280ReSpinsController>().InstancePerLifetimeScope();
        }

        protected virtual void RegisterSocialJackpotSpecific(ContainerBuilder builder)
        {
            // The controller receives the ISocialJackpotItemAnticipationController registered
            // under the name "Slot305MegaJackpot". The position of WithParameter after
            // InstancePerLifetimeScope in the chain has no effect on the result.
            builder.RegisterType<Slot305ReSpinsController>().InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>("Slot305MegaJackpot"));
        }

        private void RegisterWorkers(ContainerBuilder builder)
        {
            // The begin-re-spins stop worker runs on the MakeRequest to Stop transition identified
            // by MakeRequestToStopBeginRespins.
            builder.RegisterType<Slot305BeginReSpinsSlotStopWorker>().Named<IWorker>(Workers.SlotStop).InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.SlotStop))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopBeginRespins<SpinResponse>>("MakeRequest", "Stop")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot280BeginReSpinsWorker>().Named<IWorker>(Workers.BeginReSpins).InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BeginReSpins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<BeginRespinsToRespins<SpinResponse>>("BeginRespins", "Respins")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // The end worker is tied to the Stop to EndOfRespins transition.
            builder.RegisterType<Slot280EndReSpinsWorker>().Named<IWorker>(Workers.EndReSpins).InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndReSpins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToEndRespins<SpinResponse>>("Stop", "EndOfRespins")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // The pre-process worker runs when leaving Respins for MakeRequest, which comes before
            // the request that the process worker handles.
            builder.RegisterType<Slot280RespinPreProcessWorker>().Named<IWorker>(Workers.RespinPreProcess).InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinPreProcess))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<RespinsToMakeRequest>("Respins", "MakeRequest")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot280RespinProcessWorker>().Named<IWorker>(Workers.RespinProcess).InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinProcess))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRespins<SpinResponse>>("MakeRequest", "Stop")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // A second controller reuses the RespinProcess worker for the MakeRequestToEndRespins
            // type, with the same "MakeRequest" and "Stop" names. Because the worker is per scope,
            // both controllers drive one shared worker instance.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinProcess))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToEndRespins<SpinResponse>>("MakeRequest", "Stop")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot280RespinsRecoveryWorker>().Named<IWorker>(Workers.RespinsRecovery).InstancePerLifetimeScope();
            // The recovery worker is attached through WorkerTransitionFixTokenWorkaroundController
            // rather than WorkerTransitionController. It is wired here for InitGame to
            // RespinsRecovery and below for InitGame to BonusRecovery, and both paths share one
            // recovery worker per scope.
            builder.RegisterType<WorkerTransitionFixTokenWorkaroundController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinsRecovery))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Slot252InitToRespinsRecoveryTransition<SpinResponse>>("InitGame", "RespinsRecovery")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionFixTokenWorkaroundController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinsRecovery))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<InitToBonusRecovery<SpinResponse>>("InitGame", "BonusRecovery")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // The retrigger worker is bound to Stop to Respins, a transition that goes back into
            // re-spins instead of ending them.
            builder.RegisterType<Slot280RespinsRetriggerWorker>().Named<IWorker>(Workers.RespinsRetrigger).InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinsRetrigger))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Slot252StopToRespinsRetriggerTransition<SpinResponse>>("Stop", "Respins")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
        }

        private void RegisterStickyRenderers(ContainerBuilder builder)
        {
            // The aliased renderer components are registered as themselves, one per scope.
            builder.RegisterType<StickyIconRenderer_Slot280>()
                .InstancePerLifetimeScope();
            // A single controller instance per scope answers both the Slot305 and the Slot280
            // sticky icon renderer interfaces.
            builder.RegisterType<Slot305StickyIconRendererController>()
                .As<ISlot305StickyIconRendererController>()
                .As<ISlot280StickyIconRendererController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<StickyFrameRenderer_Slot280>()
                .InstancePerLifetimeScope();
            // The frame controller is exposed only through the Slot280 interface.
            builder.RegisterType<Slot305IconFrameRendererController>()
                .As<ISlot280IconFrameRendererController>()
                .InstancePerLifetimeScope();

            // Neither of these types sets a lifetime, so Autofac builds a new instance on each
            // resolve. ExternallyOwned stops the container from disposing them, which leaves
            // disposal to whoever resolves them.
            builder.RegisterType<Slot280WHIconFrameRenderer>()
                .ExternallyOwned();

            builder.RegisterType<Slot305StickyIconRenderer>()
                .ExternallyOwned();
        }
    }
}
