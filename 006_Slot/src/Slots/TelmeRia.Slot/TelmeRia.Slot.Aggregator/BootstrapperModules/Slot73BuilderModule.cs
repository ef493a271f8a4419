/*
 * Configures the Autofac container for one slot game. After the base module's registrations, it
 * adds big icon handling, a named worker chain wired into a state machine controller, graphics
 * parameters, screen scaling, the start animation and the bet manager. Every component is scoped
 * per lifetime scope, so one instance is shared within a game's scope. The big icon pieces meet in
 * the "BigIcons" chain: the composite worker holds the footer worker and the big icon worker, and
 * the controller receives that composite through its IWorker parameter.
 */
using Autofac;
using Autofac.Core;
using ReelsEngine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Footer.Worker;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Components.BigIcon;
using TelmeRia.Slot.Components.BigIcon.Calculator;
using TelmeRia.Slot.Components.BigIcon.Controller;
using TelmeRia.Slot.Components.BigIcon.Processor;
using TelmeRia.Slot.Slot.Slot73.BigIcon;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Slots.Common;
using Slots.Common.Utils;
using XLog.Log4Net;
using Autofac.Features.AttributeFilters;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Icons;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups.ExtraWin;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.StickyIcons;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.StartSlot;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot74.Animation;
using TelmeRia.Slot.Slot.Slot74.Animation.Wild;
using TelmeRia.Slot.Slot.Slot74.Footer;
using TelmeRia.Slot.Slot.Slot74.ReSpins;
using TelmeRia.Slot.Slot.Slot74.StartPopup;
using TelmeRia.Slot.Slot.Slot74.Wild;
using TelmeRia.Shared.Slot.Footer;
using Facebook.Common.View;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot73BuilderModule : DynamicGameStateMachineBuilderModule
    {
        #region Overrides of Module

        /// <inheritdoc />
        protected override void Load(ContainerBuilder builder)
        {
            // Runs first so the registrations below come after the base ones; for a service
            // registered twice, Autofac resolves the last registration as the single default.
            base.Load(builder);

            // TypedParameter fills the holder's string constructor parameter with
            // "stack_anim_pos"; its other parameters are resolved from the container.
            builder.RegisterType<BigIconHolder>().WithParameter(TypedParameter.From("stack_anim_pos")).InstancePerLifetimeScope();
            builder.RegisterType<BigIconParallelProcessor>().As<IBigIconProcessor>().InstancePerLifetimeScope();

            //Big Icons
            builder.RegisterType<Slot73BigIconCalculator>().As<IBigIconCalculator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot73BigIconController>().As<IBigIconController>().InstancePerLifetimeScope();
            // Adds one more IStateMachineBehavior registration next to any from the base module;
            // when all behaviors are resolved together, none replaces the others.
            builder.RegisterType<BigIconStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<BigIconWorker>().InstancePerLifetimeScope();

            builder.RegisterType<FooterToBusySpinWorker>().InstancePerLifetimeScope();
            // The composite holds the two workers in array order, FooterToBusySpinWorker first and
            // then BigIconWorker. Both are resolved from the same scope, so they are the same
            // instances other components receive.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
                {
                    c.Resolve<FooterToBusySpinWorker>(),
                    c.Resolve<BigIconWorker>()
                })).Named<IWorker>("BigIcons").InstancePerLifetimeScope();
            // The ResolvedParameter matches the constructor parameter whose type is IWorker and
            // supplies the composite named "BigIcons", and the typed string parameter passes the
            // same name. ResolveNamed fails if no worker carries that exact name.
            builder.RegisterType<WorkerStateMachineController>().WithParameter(new ResolvedParameter((p, c) => p.ParameterType == typeof(IWorker), (p, c) => c.ResolveNamed<IWorker>("BigIcons"))).WithParameter(TypedParameter.From("BigIcons")).As<IStateMachineStateController>().InstancePerLifetimeScope();

            builder.RegisterType<AnticipatorsActivatorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<DefaultGraphicsSlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            // Built by hand so the fixed offset and scale vectors can be passed next to the
            // resolved DeviceScreen.
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-39, 0), new Vector2D(1.1f, 1.1f))).InstancePerLifetimeScope();
            builder.Register(c => new StartSlotAnimationComponent(
                c.Resolve<ITouchAreaProvider>(),
                c.Resolve<IEventAggregator>(),
                c.Resolve<IDispatcher>(),
                "sound")).InstancePerLifetimeScope();

            // A single registration exposed as both BetManager and GameFeatureManager, so within a
            // scope both resolve to the same instance.
            builder.RegisterType<BetManager>().AsSelf().As<GameFeatureManager>().InstancePerLifetimeScope();
		}

        #endregion
    }
}
