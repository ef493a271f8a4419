/*
 * Wires the respins and bonus-reel feature of this slot into an Autofac container, covering the
 * shared respin popup modules, Slot320 controllers and providers, named action providers, and the
 * workers tied to state-machine states and transitions. Action providers are registered under
 * names and injected into workers by those names. The workers are then grouped into
 * CompositeSequenceWorker chains, which are handed to WorkerStateMachineController or
 * WorkerTransitionController registrations. Most services use InstancePerLifetimeScope, so every
 * consumer in one scope shares the same holder, controller or worker object. Three nested constant
 * classes keep the named keys the same at registration and at lookup.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Popups.ReSpins.Modules.Infra;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SplitedPopups;
using TelmeRia.Shared.Popups.ReSpins.Structures.SplitedPopups.End;
using TelmeRia.Shared.Popups.ReSpins.Structures.SplitedPopups.Start;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot137.Footer;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot290.Utils.Node;
using TelmeRia.Slot.Slot.Slot320.BonusReel;
using TelmeRia.Slot.Slot.Slot320.BonusReel.Higlight;
using TelmeRia.Slot.Slot.Slot320.BonusReel.WinIcon;
using TelmeRia.Slot.Slot.Slot320.Configs;
using TelmeRia.Slot.Slot.Slot320.Popups;
using TelmeRia.Slot.Slot.Slot320.Respins;
using TelmeRia.Slot.Slot.Slot320.Response;
using TelmeRia.Slot.Slot.Slot320.RespinsCounter;
using TelmeRia.Slot.Slot.Slot320.StickyFeature;
using TelmeRia.Slot.Slot.Slot320.StickyFeature.Processor;
using TelmeRia.Slot.Common.Infra;
using Slots.Common.StagesBase;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot320.Modules
{
    /// <summary>
    /// Autofac module. Its Load runs when the module is passed to RegisterModule on a
    /// ContainerBuilder, and it adds every registration below to that builder.
    /// </summary>
    public class Slot320RespinsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The three shared respin popup modules are loaded into the same builder, so their
            // registrations sit alongside the Slot320 ones below and can be wrapped by the
            // decorators registered here.
            builder.RegisterModule<ReSpinPopupsCommonModule>();
            builder.RegisterModule<SplitedPopupsReSpinsStartPopupModule>();
            builder.RegisterModule<SplitedPopupsReSpinsEndPopupModule>();

            // Two registrations of the same scene provider type. They differ only by the string
            // passed to the constructor and the name used to resolve them. Each name gets its own
            // instance per lifetime scope.
            builder.RegisterType<Slot290NodeSceneProvider>()
                   .WithParameter(TypedParameter.From("spin_anticipation"))
                   .Named<ISlot290NodeSceneProvider>(Nodes.BonusReelSpinAnticipation)
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot290NodeSceneProvider>()
                   .WithParameter(TypedParameter.From("wheel_win"))
                   .Named<ISlot290NodeSceneProvider>(Nodes.BonusReelWheelWin)
                   .InstancePerLifetimeScope();

            // Wraps whatever IReSpinsEndPopupController is resolved with the Slot320 prize
            // decorator, so callers receive the decorator rather than the inner controller.
            builder.RegisterDecorator<Slot320EndReSpinsPrizesControllerDecorator, IReSpinsEndPopupController>();
            // Registered under the base controller type, so code asking for
            // SplitedPopupsReSpinsStartPopupController gets the Slot320 subclass. With no lifetime
            // given, Autofac builds a new instance on each resolve, and ExternallyOwned stops the
            // container from disposing it when the scope ends. The end popup controller below
            // follows the same pattern.
            builder.RegisterType<Slot320SplitedPopupsReSpinsStartPopupController>()
                .As<SplitedPopupsReSpinsStartPopupController>()
                .ExternallyOwned();

            builder.RegisterType<Slot320RespinsEndPopupController>()
                .As<SplitedPopupsReSpinsEndPopupController>()
                .ExternallyOwned();

            // Resolving FooterEventSenderComponent yields the Slot137 footer sender instead of the
            // base component.
            builder.RegisterType<Slot137FooterEventSenderComponent>()
                .As<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();

            // The concrete types below are registered as themselves with one instance per lifetime
            // scope. Every consumer in a scope therefore sees the same sticky icon, bonus state,
            // reel and win icon objects, including the holder types.
            builder.RegisterType<Slot320MovedPositionViewReelsSwitcher>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot320StickyIconFactory>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot320StickyIconsController>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot320StickySceneHolder>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot320StickyIconsHolder>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot320StickyIconsProvider>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot320MoveStickyIconsController>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot320BonusReelStateController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot320ReSpinsReelStateController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot320ReelHighlightController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot320BonusStateHolder>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot320BonusStateProvider>()
                .InstancePerLifetimeScope();

            // IFakeReelsProvider is registered again further down with the same type and lifetime.
            // A plain Resolve returns the later registration, while resolving all
            // IFakeReelsProvider services returns both.
            builder.RegisterType<Slot320FakeReelsProvider>().As<IFakeReelsProvider>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot320StickyIconViewPositionProvider>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot320BonusReelDataProvider>().InstancePerLifetimeScope();

            builder.RegisterType<Slot320WinIconDataProvider>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot320WinIconFactory>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot320WheelIconHolder>()
                    .InstancePerLifetimeScope();

            // This is the innermost sticky icon processor. The two decorators that follow wrap it
            // in registration order, so a resolved ISlot290StickyIconProcessor is StartIdle around
            // HideEngineIcon around Slot320StickyIconProcessor, and calls enter through StartIdle.
            builder.RegisterType<Slot320StickyIconProcessor>()
                    .As<ISlot290StickyIconProcessor>()
                    .InstancePerLifetimeScope();

            builder.RegisterDecorator<Slot320StickyIconProcessorHideEngineIconDecorator, ISlot290StickyIconProcessor>();
            builder.RegisterDecorator<Slot320StickyIconProcessorStartIdleDecorator, ISlot290StickyIconProcessor>();

            builder.RegisterType<Slot320RespinsCounter>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot320RespinsCounterController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot320ReSpinCounterUpdateComponent>()
                .InstancePerLifetimeScope();

            // The four reel action providers all receive the sound model registered under the name
            // FreeSpinsSounds. Each is stored under its own ActionProviders key so that workers
            // can select one by name.
            builder.RegisterType<Slot320ReSpinsSlotStopActionProvider>()
                   .Named<ISlotActionProvider>(ActionProviders.ReSpinStop)
                   .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot320ReSpinsSlotStartActionProvider>()
                   .Named<ISlotActionProvider>(ActionProviders.ReSpinStart)
                   .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot320BonusReelStartActionProvider>()
                   .Named<ISlotActionProvider>(ActionProviders.BonusReelStart)
                   .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                   .InstancePerLifetimeScope();

            // Built by a lambda rather than RegisterType because two constructor arguments share
            // the ISlot290NodeSceneProvider type but must come from different named registrations.
            // Passing every argument explicitly fixes which scene provider lands in which
            // position. ResolveNamed throws if FreeSpinsSounds or either node name has no
            // registration.
            builder.Register(c =>
                   {
                       return new Slot320BonusReelStopActionProvider(
                           c.Resolve<IConditionProvider>(),
                           c.Resolve<IResponseProvider<SpinResponse>>(),
                           c.Resolve<Slot290.FreeSpins.Counter.Slot290CounterController>(),
                           c.Resolve<Slot320BonusStateHolder>(),
                           c.Resolve<Slot320WinIconFactory>(),
                           c.Resolve<Slot320WinIconDataProvider>(),
                           c.Resolve<Slot320WheelIconHolder>(),
                           c.Resolve<Slot320BonusReelDataProvider>(),
                           c.Resolve<IStageHolder>(),
                           c.Resolve<ISlotStateProvider>(),
                           c.Resolve<IMultiReelEngine>(),
                           c.ResolveNamed<IReelSoundModel>("FreeSpinsSounds"),
                           c.Resolve<IMultiEngineResponseHolder>(),
                           c.Resolve<IMultiGameConfig>(),
                           c.Resolve<ISlot320RespinsConfig>(),
                           c.ResolveNamed<Slot290.Utils.Node.ISlot290NodeSceneProvider>(Nodes.BonusReelWheelWin),
                           c.ResolveNamed<Slot290.Utils.Node.ISlot290NodeSceneProvider>(Nodes.BonusReelSpinAnticipation));
                   }).Named<ISlotActionProvider>(ActionProviders.BonusReelStop)
                   .InstancePerLifetimeScope();

            // Same type, service and lifetime as the earlier IFakeReelsProvider registration.
            // Being the later one, this is what a single Resolve<IFakeReelsProvider> returns,
            // including the one inside the lambda below.
            builder.RegisterType<Slot320FakeReelsProvider>()
                .As<IFakeReelsProvider>()
                .InstancePerLifetimeScope();

            // The controller receives the IFakeReelsProvider resolved from the scope and a fixed
            // list holding the single value 4. Because of InstancePerLifetimeScope, the lambda and
            // its new list run once per scope.
            builder.Register(c => new SelectedMultiEngineFakeReelsController(
                c.Resolve<IMultiEngineIconEnumerators>(),
                c.Resolve<IFakeReelsProvider>(),
                new List<int>() { 4 }))
                .As<IFakeReelsController>()
                .InstancePerLifetimeScope();

            RegisterWorkers(builder);
        }

        /// <summary>
        /// Called last from Load. Registration order does not affect resolution; what matters is
        /// that every name used here is registered by the time a worker is resolved.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            builder.RegisterType<Slot320BeginReSpinsWorker>()
                   .Named<IWorker>(Workers.BeginReSpins)
                   .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.ReSpinStart))
                   .InstancePerLifetimeScope();

            // Worker and action provider keys share string values such as BonusReelStart. They do
            // not collide because Autofac keys named services by both the name and the service
            // type.
            builder.RegisterType<Slot320RunActionWorker>()
                   .Named<IWorker>(Workers.BonusReelStart)
                   .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.BonusReelStart))
                   .InstancePerLifetimeScope();

            // Chain for the BeginRespins state, with the bonus reel start worker listed before the
            // begin-respins worker. Both are resolved from the current scope, so this
            // BonusReelStart instance is the same one used in the recovery chain below.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
                   {
                        c.ResolveNamed<IWorker>(Workers.BonusReelStart),
                        c.ResolveNamed<IWorker>(Workers.BeginReSpins)
                   }))
                   .Named<IWorker>(Workers.RespinFlow)
                   .InstancePerLifetimeScope();

            // Binds the RespinFlow chain to the state identified by the string BeginRespins.
            // WorkerStateMachineController is registered three times as
            // IStateMachineStateController, once per state. A plain Resolve returns only the last,
            // while resolving IEnumerable<IStateMachineStateController> returns all three.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinFlow))
                .WithParameter(TypedParameter.From("BeginRespins"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot320RespinsRecoveryWorker>()
                   .Named<IWorker>(Workers.RespinsRecovery)
                   .InstancePerLifetimeScope();

            // Recovery chain for the same feature: the bonus reel start worker comes first,
            // followed by the recovery worker in place of BeginReSpins. It is bound to the
            // RespinsRecovery state just below.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
                   {
                        c.ResolveNamed<IWorker>(Workers.BonusReelStart),
                        c.ResolveNamed<IWorker>(Workers.RespinsRecovery)
                   }))
                .Named<IWorker>(Workers.RecoveryRespinFlow)
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RecoveryRespinFlow))
                .WithParameter(TypedParameter.From("RespinsRecovery"))
                .InstancePerLifetimeScope();

            // Slot320ReSpinRunActionWorker is registered twice: under RespinStartSpin with the
            // ReSpinStart provider, and under ReSpinStopSpin with the ReSpinStop provider. The two
            // names give two separate instances per scope, and the order of the fluent calls makes
            // no difference.
            builder.RegisterType<Slot320ReSpinRunActionWorker>()
                   .InstancePerLifetimeScope()
                   .Named<IWorker>(Workers.RespinStartSpin)
                   .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.ReSpinStart));

            // Attaches the RespinStartSpin worker to the RespinsToMakeRequest transition, indexed
            // by the transition type and the two state strings passed with it.
            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .InstancePerLifetimeScope()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinStartSpin))
                   .WithParameter(TypedParameter.From(TransitionIndex.FromType<RespinsToMakeRequest>("Respins", "MakeRequest")));

            builder.RegisterType<Slot320ReSpinsWorker>()
                   .Named<IWorker>(Workers.Respins)
                   .InstancePerLifetimeScope();

            // Both transitions out of Stop, to Respins and to EndOfRespins, resolve the Respins
            // name from the same scope. They therefore share one Slot320ReSpinsWorker instance.
            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .InstancePerLifetimeScope()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.Respins))
                   .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToRespins<SpinResponse>>("Stop", "Respins")));

            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .InstancePerLifetimeScope()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.Respins))
                   .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToEndRespins<SpinResponse>>("Stop", "EndOfRespins")));

            builder.RegisterType<Slot320ReSpinRunActionWorker>()
                   .InstancePerLifetimeScope()
                   .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.ReSpinStop))
                   .Named<IWorker>(Workers.ReSpinStopSpin);

            // Both MakeRequest transitions run the same ReSpinStopSpin worker instance. The second
            // registration passes the same pair of state strings but a different transition type.
            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .InstancePerLifetimeScope()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStopSpin))
                   .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRespins<SpinResponse>>("MakeRequest", "Stop")));

            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .InstancePerLifetimeScope()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStopSpin))
                   .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToEndRespins<SpinResponse>>("MakeRequest", "Stop")));

            // The EndOfReSpins and BonusReelStop workers are combined in the RespinStopFlow chain
            // below. BonusReelStop reuses Slot320RunActionWorker, just like BonusReelStart, and
            // differs only in the injected action provider.
            builder.RegisterType<Slot320EndOfReSpinsWorker>()
                .Named<IWorker>(Workers.EndOfReSpins)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot320RunActionWorker>()
                .Named<IWorker>(Workers.BonusReelStop)
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.BonusReelStop))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot320PrepareBonusReelWorker>()
                .Named<IWorker>(Workers.PrepareBonusReel)
                .InstancePerLifetimeScope();

            // Chain for the EndOfRespins state, in array order: prepare the bonus reel, run the
            // bonus reel stop action, then the end-of-respins worker.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
                   {
                        c.ResolveNamed<IWorker>(Workers.PrepareBonusReel),
                        c.ResolveNamed<IWorker>(Workers.BonusReelStop),
                        c.ResolveNamed<IWorker>(Workers.EndOfReSpins),
                   }))
                   .Named<IWorker>(Workers.RespinStopFlow)
                   .InstancePerLifetimeScope();

            // Binds the RespinStopFlow chain to the state identified by the string EndOfRespins.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinStopFlow))
                .WithParameter(TypedParameter.From("EndOfRespins"))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Keys for the named IWorker registrations. nameof makes each value equal to its
        /// identifier, so renaming a constant changes the key at every use.
        /// </summary>
        private static class Workers
        {
            public const string BeginReSpins = nameof(BeginReSpins);
            public const string RespinsRecovery = nameof(RespinsRecovery);
            public const string RespinStartSpin = nameof(RespinStartSpin);
            public const string ReSpinStopSpin = nameof(ReSpinStopSpin);
            public const string Respins = nameof(Respins);
            public const string EndOfReSpins = nameof(EndOfReSpins);
            public const string BonusReelStart = nameof(BonusReelStart);
            public const string PrepareBonusReel = nameof(PrepareBonusReel);
            public const string BonusReelStop = nameof(BonusReelStop);
            public const string RespinFlow = nameof(RespinFlow);
            public const string RecoveryRespinFlow = nameof(RecoveryRespinFlow);
            public const string RespinStopFlow = nameof(RespinStopFlow);
        }

        /// <summary>
        /// Keys for the named ISlotActionProvider registrations, which are injected into workers
        /// through ResolvedParameter.ForNamed.
        /// </summary>
        private static class ActionProviders
        {
            public const string ReSpinStop = nameof(ReSpinStop);
            public const string ReSpinStart = nameof(ReSpinStart);
            public const string BonusReelStart = nameof(BonusReelStart);
            public const string BonusReelStop = nameof(BonusReelStop);
        }

        /// <summary>
        /// Keys for the two named scene provider registrations, used both when registering them and
        /// when passing them to the bonus reel stop action provider.
        /// </summary>
        private static class Nodes
        {
            public const string BonusReelSpinAnticipation = nameof(BonusReelSpinAnticipation);
            public const string BonusReelWheelWin = nameof(BonusReelWheelWin);
        }
    }
}
