/*
 * Registers with Autofac the progressive of slot 276: a state machine behavior, the data, flying
 * icon, target, sticky icon and panel controllers, and components for bet changes and start up.
 * Three view-side types are built by hand, because they need the list of feature ids made by
 * FeatureIds. A single worker, which asks the progressive controller to update progress, becomes
 * the controller of the Progressive state. Everything is one instance per lifetime scope.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.Slot276;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot276.Progressive;
using TelmeRia.Slot.Slot.Slot276.Progressive.ViewControllers;
using TelmeRia.Slot.Slot.Slot276.StateMachine;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot276.Modules
{
    /// <summary>
    /// Slot 276's progressive: the key icons of a regular spin fly to the gravestones (one per character's feature) and
    /// stick there; the progress of each bet is shown when the bet changes and when the game starts.
    /// </summary>
    public class Slot276ProgressiveModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The progressive behavior has no named parameter, unlike the character behaviors.
            builder.RegisterType<Slot276ProgressiveStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<Slot276ProgressDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276FlyIconProvider>().InstancePerLifetimeScope();
            // FeatureIds runs on each of these resolutions, so the flight targets, progress panels
            // and gravestone panels each get their own new list.
            builder.Register(c => new Slot276FlightTargetsProvider(FeatureIds(c), c.Resolve<ISlotSceneProvider>()))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot276FlyingIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276StickyIconController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276StickyIconsController>().InstancePerLifetimeScope();
            builder.Register(c => new Slot276ProgressPanelsViewController(FeatureIds(c), c.Resolve<ISlotSceneProvider>()))
                .InstancePerLifetimeScope();
            builder.Register(c => new Slot276GravestonePanelsViewController(FeatureIds(c),
                    c.Resolve<ISlot276ProgressiveConfig>(), c.Resolve<ISlotSceneProvider>()))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot276ProgressiveController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276ProgressiveByBetController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276ProgressiveByBetComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot276ProgressiveInitComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot276ProgressiveWorker>().AsSelf().As<IWorker>().InstancePerLifetimeScope();
            // Progressive is read from the states type itself, not resolved from the container as
            // the character states are.
            builder.Register(c => new WorkerStateMachineController(c.Resolve<Slot276ProgressiveWorker>(),
                    c.Resolve<IStageHolder>(), Slot276GameStateMachineStates.Progressive))
                .As<IStateMachineStateController>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Takes the component context because it resolves the characters config; it can only be
        /// called inside a registration lambda.
        /// </summary>
        private static List<int> FeatureIds(IComponentContext c)
        {
            var config = c.Resolve<ISlot276FsCharactersConfig>();
            // Five ids in a fixed order: Dracula, Frank, WolfMan, Cleo, Hunter. Reordering changes
            // which gravestone each id is paired with in every consumer.
            return new List<int> { config.DraculaId, config.FrankId, config.WolfManId, config.CleoId, config.HunterId };
        }
    }
}
