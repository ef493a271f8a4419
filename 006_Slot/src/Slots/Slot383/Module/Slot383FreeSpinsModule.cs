/*
 * Autofac module that wires the Slot383 free-spins flow into the container. It adds the shared
 * free-spin popup modules and the indicator module. It then registers workers under string names
 * and wraps each one in a WorkerStateMachineController, whose string parameter names the state it
 * serves. The names given to Named and to ResolvedParameter.ForNamed must match exactly, because a
 * mismatch only fails when the controller is resolved at runtime. Every registration here is
 * InstancePerLifetimeScope, so the workers, controllers and flow objects are each created once per
 * scope and shared by everything resolved from it.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.ExternalBonusGame;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot383.Configs;
using TelmeRia.Slot.Slot.Slot383.FreeSpins;
using TelmeRia.Slot.Slot.Slot383.FreeSpins.Sticky;
using TelmeRia.Slot.Slot.Slot383.Model;
using TelmeRia.Slot.Slot.Slot383.Workers;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot383.Module
{
    public class Slot383FreeSpinsModule : Autofac.Module
    {
        /// <summary>
        /// String keys for named IWorker registrations, kept in one place so that the registration
        /// and the later ResolveNamed use the same text.
        /// </summary>
        internal class Workers
        {
            public const string EndOfFreeSpinsLogic = "EndOfFreeSpinsLogic";
            public const string UpdateFooterWorker = "UpdateFooterWorker";
        }

        /// <summary>
        /// Key of a named ISlotActionProvider that is passed to the scatter worker; resolving that
        /// worker fails unless a provider is registered under this exact name.
        /// </summary>
        private const string ScatterAnimation = "ScatterAnimation";
        /// <summary>
        /// Key of the named IWorker handed to the stop-transition controller below.
        /// </summary>
        private const string RegularStopAnimation = "RegularStopAnimation";

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            // The start popup closes with a button, but the retrigger popup is set to NoButton, so
            // a retrigger during free spins closes without a button.
            builder.RegisterModule(
                new FreeSpinSeparatePopupsStartModule(
                    PopupClosingStructureType.WithButton));
            builder.RegisterModule(
                new FreeSpinSeparatePopupsReTriggerModule(
                    PopupClosingStructureType.NoButton));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(
                PopupClosingStructureType.WithButton));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(
                PopupClosingStructureType.WithButton));

            // --------------------------
            // Custom FreeSpins Indicator
            // --------------------------
            builder.RegisterModule<CustomFreeSpinsIndicatorModule>();

            // ----------------
            // WORKERS
            // ----------------

            builder.RegisterType<Slot383EndFreeSpinsWorker>()
                .Named<IWorker>(Workers.EndOfFreeSpinsLogic)
                .InstancePerLifetimeScope();

            // Exposed both as itself and as TotalWinAnimationComponentNew. Within one scope, code
            // asking for either type gets the same single instance.
            builder.RegisterType<Slot383TotalWinAnimationComponent>()
                .AsSelf()
                .As<TotalWinAnimationComponentNew>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot383FreeSpinsCounterController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot383FreeSpinsCounterProcessor>()
                .InstancePerLifetimeScope();

            // Runs the end-of-free-spins logic worker first, then the end popup worker, in the
            // order they are passed. The pair is registered as one worker named "EndOfFreeSpins"
            // so that one state controller can drive both.
            builder.Register(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>(Workers.EndOfFreeSpinsLogic),
                    c.ResolveNamed<IWorker>("Popup_EndFreeSpins_ShowPopup")))
                .Named<IWorker>("EndOfFreeSpins")
                .InstancePerLifetimeScope();

            // WorkerStateMachineController is registered several times as
            // IStateMachineStateController. Resolving IEnumerable gets every one of them, while
            // resolving a single one gets the last registration. The string TypedParameter fills
            // the controller's string constructor argument with the state name, and the
            // ResolvedParameter supplies the worker for that state.
            builder
                .RegisterType<WorkerStateMachineController>()
                .WithParameter(
                    ResolvedParameter.ForNamed<IWorker>("EndOfFreeSpins"))
                .WithParameter(TypedParameter.From("EndOfFreeSpins"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<WorkerStateMachineController>()
                .WithParameter(
                    ResolvedParameter.ForNamed<IWorker>("Scatter"))
                .WithParameter(
                    TypedParameter.From("Scatter"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // The scatter worker receives the action provider named by ScatterAnimation in place
            // of a default ISlotActionProvider.
            builder.RegisterType<Slot383ScatterWorker>()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(
                    ScatterAnimation))
                .Named<IWorker>("Scatter")
                .InstancePerLifetimeScope();

            // Registered under "PostSpinState", which is the name the following state controller
            // resolves.
            builder.RegisterType<Slot383PostSpinMonkeyWorker>()
                .Named<IWorker>("PostSpinState")
                .InstancePerLifetimeScope();

            builder
                .RegisterType<WorkerStateMachineController>()
                .WithParameter(
                    ResolvedParameter.ForNamed<IWorker>("PostSpinState"))
                .WithParameter(
                    TypedParameter.From("PostSpinState"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<WorkerStateMachineController>()
                .WithParameter(
                    ResolvedParameter.ForNamed<IWorker>("Bonus"))
                .WithParameter(TypedParameter.From("Bonus"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // The bonus worker and the bonus recovery worker both receive the launch controller
            // registered under "FooterBlock". Within one scope they therefore share the same
            // instance.
            builder.RegisterType<Slot383BonusWorker>()
                .WithParameter(
                    ResolvedParameter.ForNamed<IExternalBonusGameMachineLaunchController>(
                        "FooterBlock"))
                .Named<IWorker>("Bonus")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot383BonusRecoveryWorker>()
                .WithParameter(
                    ResolvedParameter.ForNamed<IExternalBonusGameMachineLaunchController>(
                        "FooterBlock"))
                .Named<IWorker>("BonusRecovery")
                .InstancePerLifetimeScope();

            builder
                .RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter
                    .ForNamed<IWorker>("BonusRecovery"))
                .WithParameter(TypedParameter.From("BonusRecovery"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot383BeginFreeSpinsWorker>()
                .Named<IWorker>("BeginFreeSpins")
                .InstancePerLifetimeScope();

            builder
                .RegisterType<WorkerStateMachineController>()
                .WithParameter(
                    ResolvedParameter
                        .ForNamed<IWorker>("BeginFreeSpins"))
                .WithParameter(TypedParameter.From("BeginFreeSpins"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // The string "bg_sides" is passed as the switcher's string constructor argument.
            builder.RegisterType<Slot383SlotSwitcherController>()
                .WithParameter(TypedParameter.From("bg_sides"))
                .As<ISlotSwitcherController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot383RepeatedPrizeController>()
                .WithParameter(TypedParameter.From("repeated_prize"))
                .InstancePerLifetimeScope();

            // Attaches the RegularStopAnimation worker to the transition whose index is built from
            // MakeRequestToStopFreeSpin<SpinResponse> with the names "MakeRequest" and "Stop".
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter
                    .ForNamed<IWorker>(RegularStopAnimation))
                .WithParameter(TypedParameter.From(
                    TransitionIndex
                        .FromType<MakeRequestToStopFreeSpin<SpinResponse>>(
                            "MakeRequest",
                            "Stop")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // TypedParameter matches by type, so the string "anim_icons_holder" and the int 0 each
            // reach the constructor argument of their own type. Two arguments of the same type
            // could not be told apart this way.
            builder
                .RegisterType<ReelsAreaIconMovementController>()
                .WithParameter(TypedParameter.From("anim_icons_holder"))
                .WithParameter(TypedParameter.From(0))
                .As<IIconMovementController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<StickyIconController>()
                .As<IStickyIconController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot383RepeatedPrizeFlowProcessor>()
                .InstancePerLifetimeScope();
            // Built with a delegate so that it can take only the ScatterIconIds from the icons
            // config, plus the spin response provider. Both are resolved when the data provider is
            // first requested in a scope.
            builder.Register(c => new Slot383RepeatedPrizeFlowDataProvider(
                    c.Resolve<Slot383IconsConfig>().ScatterIconIds,
                    c.Resolve<IResponseProvider<Slot383MaasSpinModel>>()))
                .InstancePerLifetimeScope();
        }
    }
}
