/*
 * Wires the frenzy feature into the slot. It registers the condition registrar, default config,
 * footer sender, spin-request pipeline, popups, five state-machine workers, a transition
 * controller, an empty processor, the background controller and fake-reel selection. Load
 * registers the direct types first and then calls one helper per area. Most services are
 * InstancePerLifetimeScope, so each lifetime scope shares one instance; the popup controllers are
 * externally owned.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.ResponseUpdater;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SpinRequestor.Spin;
using TelmeRia.Shared.Slot.SpinRequestor.Start;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Background;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Conditions;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Config;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Popups;
using TelmeRia.Slot.Slot.Slot340.Frenzy.SpinRequestor;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Transitions;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Workers;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Module
{
    public class CoreFrenzyModule : Autofac.Module
    {
        /// <summary>
        /// Each name is both the Autofac key of a worker and the string given to the
        /// WorkerStateMachineController paired with it, so one constant keeps the two matched.
        /// </summary>
        public static class Workers
        {
            public const string BeginFrenzy = "BeginFrenzy";
            public const string EndFrenzy = "EndFrenzy";
            public const string AnimFrenzy = "AnimFrenzy";
            public const string IdleFrenzy = "IdleFrenzy";
            public const string FrenzyRecovery = "FrenzyRecovery";
        }

        protected override void Load(ContainerBuilder builder)
        {
            // Registered under the base type SpinGameLogicComponentListener, not under its own
            // class.
            builder.RegisterType<FrenzyAutoSpinAnimationComponent>()
                .As<SpinGameLogicComponentListener>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<FrenzyConditionRegistrar>()
                .As<IConditionRegistrar>()
                .InstancePerLifetimeScope();

            // Autofac returns the last registration for a single-service resolve, so a later
            // IFrenzyConfig registration would take precedence over this default.
            builder.RegisterType<DefaultFrenzyConfig>()
                .As<IFrenzyConfig>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<FrenzyFooterEventSenderComponent>()
                .As<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();

            // Each helper only adds registrations; nothing is resolved until the container is
            // built.
            RegisterSpinRequestor(builder);
            RegisterPopups(builder);
            RegisterWorkers(builder);
            RegisterTransitions(builder);
            RegisterProcessor(builder);
            RegisterBackground(builder);
            RegisterFakeReels(builder);
        }

        private void RegisterSpinRequestor(ContainerBuilder builder)
        {
            builder.RegisterType<SlotStartGameRequestor>()
                .As<ISlotStartGameRequestor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<FrenzyExtendedSpinDataProvider>()
                .As<IExtendedSpinDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineResponseHolderUpdater>()
                .As<IResponseUpdater<SpinResponse>>()
                .InstancePerLifetimeScope();

            // Registered as its own type only, so it is requested by class rather than by
            // interface.
            builder.RegisterType<ExtendedSpinRequestor>().AsSelf().InstancePerLifetimeScope();

            // Wraps whichever ISpinRequestor<SpinResponse> is registered elsewhere: resolving that
            // service yields FrenzySpinRequestorDecorator holding the inner requestor.
            builder
                .RegisterDecorator<FrenzySpinRequestorDecorator, ISpinRequestor<SpinResponse>>();
        }

        private void RegisterPopups(ContainerBuilder builder)
        {
            // ExternallyOwned means the container never disposes these instances; the code that
            // resolves them must dispose them itself.
            builder.RegisterType<StartFrenzyButtonCloseController>()
                .As<IStartFrenzyPopupController>()
                .ExternallyOwned();

            // With no As call, it can be resolved only by its closed generic type.
            builder.RegisterType<StartFrenzyButtonClosePopupController<StartFrenzyPopup>>()
                .ExternallyOwned();
        }

        /// <summary>
        /// The same two-step pattern repeats five times. First the worker is registered under its
        /// name. Then a WorkerStateMachineController receives that named worker through
        /// ResolvedParameter and the name string through TypedParameter. All five controllers share
        /// the IStateMachineStateController service, so resolving a collection yields all five,
        /// while a single resolve returns the last one, for EndFrenzy.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            builder.RegisterType<FrenzyBeginWorker>()
                .Named<IWorker>(Workers.BeginFrenzy)
                .InstancePerLifetimeScope();

            // ResolvedParameter.ForNamed fills the constructor's IWorker parameter with the
            // BeginFrenzy worker, and TypedParameter fills the string-typed parameter.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BeginFrenzy))
                .WithParameter(TypedParameter.From(Workers.BeginFrenzy))
                .InstancePerLifetimeScope();

            builder.RegisterType<FrenzyRecoveryWorker>()
                .Named<IWorker>(Workers.FrenzyRecovery)
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.FrenzyRecovery))
                .WithParameter(TypedParameter.From(Workers.FrenzyRecovery))
                .InstancePerLifetimeScope();

            builder.RegisterType<FrenzyAnimWorker>()
                .Named<IWorker>(Workers.AnimFrenzy)
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.AnimFrenzy))
                .WithParameter(TypedParameter.From(Workers.AnimFrenzy))
                .InstancePerLifetimeScope();

            builder.RegisterType<FrenzyIdleWorker>()
                .Named<IWorker>(Workers.IdleFrenzy)
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.IdleFrenzy))
                .WithParameter(TypedParameter.From(Workers.IdleFrenzy))
                .InstancePerLifetimeScope();

            builder.RegisterType<FrenzyEndWorker>()
                .Named<IWorker>(Workers.EndFrenzy)
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndFrenzy))
                .WithParameter(TypedParameter.From(Workers.EndFrenzy))
                .InstancePerLifetimeScope();
        }

        private void RegisterTransitions(ContainerBuilder builder)
        {
            builder
                .RegisterType<FrenzyToMakeRequestTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Binds IFrenzyProcessor to FrenzyEmptyProcessor from the Default namespace, both named in
        /// full.
        /// </summary>
        private void RegisterProcessor(ContainerBuilder builder)
        {
            builder
                .RegisterType<TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Default.FrenzyEmptyProcessor>()
                .As<TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.IFrenzyProcessor>()
                .InstancePerLifetimeScope();
        }

        private void RegisterBackground(ContainerBuilder builder)
        {
            builder
                .RegisterType<FrenzyBackgroundController>()
                .As<IFrenzyBackgroundController>()
                .InstancePerLifetimeScope();
        }

        private void RegisterFakeReels(ContainerBuilder builder)
        {
            builder
                .RegisterType<MultiEngineFakeReelsController>()
                .As<TelmeRia.Shared.Slot.FakeReels.IFakeReelsController>()
                .InstancePerLifetimeScope();

            // FrenzyFakeReelsProvider becomes the IFakeReelsProvider for this scope, one instance
            // per lifetime scope.
            builder.RegisterType<Frenzy.FakeReels.FrenzyFakeReelsProvider>()
                .As<TelmeRia.Shared.Slot.FakeReels.IFakeReelsProvider>()
                .InstancePerLifetimeScope();
        }
    }
}
