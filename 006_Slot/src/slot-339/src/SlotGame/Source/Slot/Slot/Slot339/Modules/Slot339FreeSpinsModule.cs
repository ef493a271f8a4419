/*
 * Wires slot 339's free spins into Autofac: the multi-mode switcher, the free spins indicator, the
 * workers, and the separate start, retrigger and end popups. Workers are registered by name and
 * combined into sequences that transition and state controllers run. On the scatter to free spin
 * transition, the indicator runs and then begin. For EndOfFreeSpins, the sequence is footer, end
 * popup, then the end worker. The recovery worker runs when the game starts into free spin
 * recovery. Every registration is one instance per lifetime scope.
 */
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot339.FreeSpins;
using TelmeRia.Slot.Slot.Slot339.FreeSpins.Indicator;
using TelmeRia.Slot.Slot.Slot339.FreeSpins.Popups;
using Slots.Common.StagesBase;
using static TelmeRia.Slot.Slot.Slot339.Modules.Slot339FreeSpinsModule.Workers;

namespace TelmeRia.Slot.Slot.Slot339.Modules
{
    public class Slot339FreeSpinsModule : Module
    {
        /// <summary>
        /// Names of the named IWorker registrations. The static using lets the methods below use
        /// them unqualified.
        /// </summary>
        public static class Workers
        {
            public const string BeginFreeSpins = "BeginFreeSpins";
            public const string EndFreeSpins = "EndFreeSpins";
            public const string FreeSpinsRecovery = "FreeSpinsRecovery";
            public const string FreeSpinsIndicatorWorker = "FreeSpinsIndicatorWorker";
        }

        /// <summary>
        /// Name of the end flow sequence, used only inside this module.
        /// </summary>
        private class CompositeWorkers
        {
            public const string EndFreeSpinsFlow = "EndFreeSpinsFlow";
        }

        protected override void Load(ContainerBuilder builder)
        {
            RegisterSwitcher(builder);
            RegisterFreeSpinIndicator(builder);
            RegisterWorkers(builder);
            RegisterFreeSpinPopups(builder);
        }

        private void RegisterFreeSpinPopups(ContainerBuilder builder)
        {
            // The start, end-with-win and end-without-win popups each get their own module, all
            // with the Separated closing structure.
            builder.RegisterModule(
                new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.Separated)
            );
                
            builder.RegisterModule<Slot339FreeSpinRetriggerAutoCloseModule>();

            builder.RegisterModule(
                new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.Separated) 
            );
            
            builder.RegisterModule(
                new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.Separated) 
            );

            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule<Slot339FreeSpinPopupsCommonStatesSetupModule>();
        }

        private void RegisterFreeSpinIndicator(ContainerBuilder builder)
        {
            builder.RegisterType<Slot339FreeSpinsIndicator>()
                .As<IFreeSpinsIndicator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<EventPublisherFreeSpins>()
                .As<IEventPublisherFreeSpins>()
                .InstancePerLifetimeScope();
        }

        private void RegisterWorkers(ContainerBuilder builder)
        {
            builder.RegisterType<Slot339FreeSpinsIndicatorWorker>()
                .Named<IWorker>(FreeSpinsIndicatorWorker)
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot339BeginFreeSpinsWorker>()
                .Named<IWorker>(BeginFreeSpins)
                .InstancePerLifetimeScope();

            // The lambda runs when the controller is resolved. It builds one sequence per scope,
            // and on the Scatter to FreeSpin transition that sequence runs the indicator worker
            // before the begin worker.
            builder.Register(c => new WorkerTransitionController(
                    new CompositeSequenceWorker(
                        c.ResolveNamed<IWorker>(FreeSpinsIndicatorWorker),
                        c.ResolveNamed<IWorker>(BeginFreeSpins)),
                    c.Resolve<IStageHolder>(),
                    TransitionIndex.FromType<ScatterToFreeSpin<SpinResponse>>("Scatter", "FreeSpin")
                )
            ).As<ITransitionController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot339EndFreeSpinsWorker>()
                .Named<IWorker>(EndFreeSpins)
                .InstancePerLifetimeScope();

            // The footer and popup workers are resolved by these exact names, so registrations
            // under them must exist in the container when this flow is built, or resolution fails.
            builder.Register(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusySpin"),
                    c.ResolveNamed<IWorker>("Popup_EndFreeSpins_ShowPopup"),
                    c.ResolveNamed<IWorker>(EndFreeSpins)))
                .Named<IWorker>(CompositeWorkers.EndFreeSpinsFlow)
                .InstancePerLifetimeScope();

            // The controller's constructor gets the EndFreeSpinsFlow sequence for its IWorker
            // parameter and the string "EndOfFreeSpins" matched by type.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(CompositeWorkers.EndFreeSpinsFlow))
                .WithParameter(TypedParameter.From("EndOfFreeSpins"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot339FreeSpinsRecoveryWorker>()
                .Named<IWorker>(FreeSpinsRecovery)
                .InstancePerLifetimeScope();

            // The recovery worker runs on the InitGame to FreeSpinRecovery transition. It is
            // registered as a second ITransitionController beside the begin one.
            builder.RegisterType<WorkerTransitionFixTokenWorkaroundController>()
                .WithParameter(
                    ResolvedParameter.ForNamed<IWorker>(FreeSpinsRecovery))
                .WithParameter(
                    TypedParameter.From(
                        TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>(
                            "InitGame", "FreeSpinRecovery")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
        }

        private void RegisterSwitcher(ContainerBuilder builder)
        {
            // The switcher takes the sound model registered under the name FreeSpinsSounds for its
            // IReelSoundModel parameter. Its base class and its interface resolve to the same
            // instance.
            builder.RegisterType<DefaultMultiModeSlotSwitcher>()
                .As<MultiModeSlotSwitcherBase>()
                .As<IMultiModeSlotSwitcher>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiModeSwitcherInitComponent>().InstancePerLifetimeScope();
        }
    }
}
