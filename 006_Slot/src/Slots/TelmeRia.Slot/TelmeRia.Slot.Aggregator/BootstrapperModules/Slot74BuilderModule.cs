/*
 * Configures the container for a slot game with respins. It adds the start and respin popup
 * modules, a named "BeginRespins" worker driven by a state machine controller, several state
 * machine behaviors, a respin adapter for the game state machine, and the graphics parameters the
 * wild components read. LongIconsSlotParams is registered both as itself and as
 * IGraphicsSlotParams, and the wild activator at the end takes its WildIcons list, so both see one
 * parameter object per lifetime scope. Registrations follow base.Load and the imported modules, so
 * any service registered again here becomes the default resolution.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.StickyIcons;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.StartSlot;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot74;
using TelmeRia.Shared.Popups.StartSlot;
using System.Collections.Generic;
using ReelsEngine;
using XLog.Log4Net;
using Slots.Common;
using Slots.Common.Utils;
using Monosyne;
using TelmeRia.Slot.Slot.Slot74.ReSpins;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.ExtraWin;
using TelmeRia.Shared.Popups.ReSpins;
using TelmeRia.Shared.Popups.ReSpins.Modules.Infra;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SplitedPopups;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot74.Animation;
using TelmeRia.Slot.Slot.Slot74.Animation.Wild;
using TelmeRia.Slot.Slot.Slot74.Footer;
using TelmeRia.Slot.Slot.Slot74.StartPopup;
using TelmeRia.Slot.Slot.Slot74.Wild;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Icons;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot74BuilderModule : DynamicGameStateMachineBuilderModule
    {
        #region Overrides of Module

        /// <inheritdoc />
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-39, 0), new Vector2D(1.1f, 1.1f))).InstancePerLifetimeScope();

            // Each RegisterModule adds that module's registrations at this point, before the
            // Slot74 types below, so a later registration of the same service in this method takes
            // precedence as the default.
            builder.RegisterModule<StartSlotPopupModule>();
            builder.RegisterModule<CustomExtraWinModule>();
			builder.RegisterModule<ReSpinPopupsCommonModule>();
            builder.RegisterModule<SplitedPopupsReSpinsStartPopupModule>();
            // The worker gets the name "BeginRespins". The controller on the next line finds it by
            // that exact name and passes it into its IWorker constructor parameter, together with
            // the name as its string parameter.
            builder.RegisterType<Slot74ReSpinsStartPopupWorker>().Named<IWorker>("BeginRespins").InstancePerLifetimeScope();
			builder.RegisterType<WorkerStateMachineController>().WithParameter(new ResolvedParameter((p, c) => p.ParameterType == typeof(IWorker), (p, c) => c.ResolveNamed<IWorker>("BeginRespins"))).WithParameter(TypedParameter.From("BeginRespins")).As<IStateMachineStateController>().InstancePerLifetimeScope();
			// From here on, each behavior adds another IStateMachineBehavior registration; none
			// replaces the others when all behaviors are resolved together.
			builder.RegisterType<Slot74BeginReSpinsPushBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            // The interface is written with its full namespace so the adapter binds to
            // IGameStateMachine<SpinResponse> from TelmeRia.Core.BaseGame.GameStateMachine.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>().As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>().InstancePerLifetimeScope();

            builder.RegisterType<StaticLinesBetManager>().AsSelf().As<GameFeatureManager>().InstancePerLifetimeScope();
            // Icon id 2 appears in both WildIcons and ExpandedWilds, and ids 2 and 12 reappear in
            // the sticky wild list below. The wild activator at the end of the method receives
            // this object's WildIcons list.
            builder.Register(c => new LongIconsSlotParams
                {
                    FooterType = FooterType.Lines,
                    LineCount = 4,
                    OffSet = 4,
                    WildEnumerator = new FullReelWildEnumerator(4),
                    ExpandedWilds = new List<int>() { 2 },
                    LongIcons = new List<IconDescr> { new IconDescr(12, 4)},
                    WildIcons = new List<IconDescr> { new IconDescr(2, 4) },
                })
                .AsSelf()
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot74ExpandableWildOperations>()
                .As<IExpandableWildOperations>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot74StartSlotPopupValidator>().As<IStartSlotPopupValidator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot74ShowStartSlotPopupController>().As<ShowStartSlotPopupController>().InstancePerLifetimeScope();
            // Registered as FooterComponent, so anything depending on the base footer type
            // receives FooterComponentWithReSpin.
            builder.RegisterType<FooterComponentWithReSpin>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<StartSlotAnimationV3Component>().WithParameter(TypedParameter.From("sound")).InstancePerLifetimeScope();
            builder.RegisterType<StickyIconComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot74PrincessComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot74LineAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot74FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot74ReSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnticipatorsActivatorComponent>().InstancePerLifetimeScope();
            // The typed list parameter supplies icon ids 2 and 12, the same ids used for WildIcons
            // and LongIcons in the slot params above.
            builder.RegisterType<Slot74StickyWildComponent>().WithParameter(
                TypedParameter.From(new List<int> { 2, 12 })).InstancePerLifetimeScope();
            builder.RegisterType<Slot74RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot74RespinFreeSpinAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            // Built by hand so it can take WildIcons from the resolved LongIconsSlotParams and the
            // scoped sticky wild component. It is registered only as CommonWildActivatorComponent,
            // so it cannot be resolved by its own type.
            builder.Register(c => 
                    new Slot74WildActivatorComponent(
                        5,
                        c.Resolve<LongIconsSlotParams>().WildIcons,
                        c.Resolve<Slot74StickyWildComponent>(),
                        c.Resolve<IDispatcher>(),
                        1,
                        new List<int> { 1, 2, 3}))
                .As<CommonWildActivatorComponent>()
                .InstancePerLifetimeScope();
        }

        #endregion
    }
}
