/*
 * Registers the expanding-icon pipeline and hooks it into the state machine. The calculator,
 * processor, holders, factory and controllers are each created once per lifetime scope, so every
 * consumer in a scope shares them. A named worker performs the expansion, and a
 * WorkerTransitionController binds that worker to the conditional transition from Stop into the
 * ExpandIcons state.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot280.Frame;
using TelmeRia.Slot.Slot.Slot288.Config;
using TelmeRia.Slot.Slot.Slot288.ExpandedIcons;
using TelmeRia.Slot.Slot.Slot288.ExpandedIcons.Components;
using TelmeRia.Slot.Slot.Slot288.ExpandedIcons.Workers;
using TelmeRia.Slot.Slot.Slot288.StateMachine;

namespace TelmeRia.Slot.Slot.Slot288.Modules
{
    /// <summary>
    /// Slot 288's expanding icons: after a stop whose icons expand (the state ExpandIcons that
    /// Slot288GameStateMachineBehaviour adds), each expandable icon grows down its reel, in the holder "expanded_icons"
    /// (its name a guess); the holder is cleared at the next spin.
    /// </summary>
    public class Slot288ExpandedIconsModule : Module
    {
        /// <summary>
        /// Name that pairs the worker registration with the transition controller's resolved
        /// parameter.
        /// </summary>
        private const string ExpandIconsWorker = nameof(ExpandIconsWorker);

        protected override void Load(ContainerBuilder builder)
        {
            // The string parameter is matched by type, so the holder's constructor receives
            // "expanded_icons" for its string argument.
            builder.RegisterType<Slot288PositionedItemSceneHolder>()
                .WithParameter(TypedParameter.From("expanded_icons"))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot288ExpandedIconHolder>().InstancePerLifetimeScope();
            builder.RegisterType<Slot288ExpandedIconFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot288IconsAppearingController>().InstancePerLifetimeScope();
            // Built by hand so that it can pass the configured ExpandableIconIds. This single
            // registration serves as the concrete type, which Slot288ConditionRegistrar takes for
            // HasExpandedIcons, and as ISlot280PositionedItemCalculator, so both share one
            // instance per scope.
            builder.Register(c => new Slot288ExpandedIconCalculator(c.Resolve<Slot288CustomConfig>().ExpandableIconIds))
                .AsSelf().As<ISlot280PositionedItemCalculator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot288ExpandedIconProcessor>().As<ISlot280PositionedItemProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280PositionedItemController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot288ExpandedIconClearHolderComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot288ExpandedIconWorker>().Named<IWorker>(ExpandIconsWorker).InstancePerLifetimeScope();
            // Ties the named worker to the transition identified by the type
            // ConditionalResponseTransition<SpinResponse>, the source "Stop" and the target
            // ExpandIcons.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(ExpandIconsWorker))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>(
                    "Stop", Slot288StateMachineStates.ExpandIcons)))
                .InstancePerLifetimeScope();
        }
    }
}
