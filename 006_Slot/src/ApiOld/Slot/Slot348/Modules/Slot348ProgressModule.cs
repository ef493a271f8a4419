/*
 * Registers the Slot348 spin-progress, framed fake reel, sticky icon and frame-sticking services
 * with Autofac, each as one shared instance per lifetime scope. Load hands the builder to four
 * helpers that only add registrations, so nothing is created until something resolves from the
 * container. The frame-sticking worker is registered under a name and bound to a state machine
 * controller, which picks out that worker by the same name. Several types come from other
 * namespaces, such as the Slot261 overlap-clearing component and the shared SpinResponse data
 * providers.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Progress;
using TelmeRia.Shared.Slot.ReelEngineTools;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.StickyIcons;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot261;
using TelmeRia.Slot.Slot.Slot348.FreeSpins;
using TelmeRia.Slot.Slot.Slot348.Progress;
using TelmeRia.Slot.Slot.Slot348.Progress.FramedFakeReels;
using TelmeRia.Slot.Slot.Slot348.Progress.Panel;
using TelmeRia.Slot.Slot.Slot348.StickyIcons;
using TelmeRia.Slot.Slot.Slot348.Workers;

namespace TelmeRia.Slot.Slot.Slot348.Modules
{
    public class Slot348ProgressModule : Module
    {
        /// <summary>
        /// Autofac calls Load once the module is registered on a builder; each helper only records
        /// registrations, and no instances are built here.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            RegisterSpinProgress(builder);
            RegisterFramedFakeReels(builder);
            RegisterSticky(builder);
            RegisterWorkers(builder);
        }

        private void RegisterFramedFakeReels(ContainerBuilder builder)
        {
            // These three are registered only as their concrete types, so consumers must ask for
            // the classes themselves rather than an interface.
            builder.RegisterType<Slot348FramedIconRandomizer>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot348ScatterIconsValueProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot348FramedFakeReelsController>()
                .InstancePerLifetimeScope();
        }

        private void RegisterWorkers(ContainerBuilder builder)
        {
            // The StickFrames name lets the controller below pick this worker out from the other
            // IWorker registrations, which share the same service type.
            builder.RegisterType<Slot348UpdateFramesWorker>().Named<IWorker>(Workers.StickFrames)
                .InstancePerLifetimeScope();

            // The StickFrames string serves as the lookup name for the worker and as the
            // controller's string constructor argument, so renaming the constant changes both at
            // once.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.StickFrames))
                .WithParameter(new TypedParameter(typeof(string), Workers.StickFrames))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

        }

        private void RegisterSticky(ContainerBuilder builder)
        {
            builder.RegisterType<Slot261ClearOverlappingIconsComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ReelEngineOverlappingIconsController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot348StickyIconControllerFactory>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot348FramesController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot348StickyIconsController>()
                .InstancePerLifetimeScope();
        }

        private void RegisterSpinProgress(ContainerBuilder builder)
        {
            // Both bet data providers are closed over SpinResponse and can be resolved only
            // through their interfaces, not as their concrete types.
            builder.RegisterType<SpinResponseProgressByBetDataProvider<SpinResponse>>()
                .As<IProgressByBetDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<SpinResponseStickyIconsByBetDataProvider<SpinResponse>>()
                .As<IStickyIconsByBetDataProvider>()
                .InstancePerLifetimeScope();


            // TypedParameter matches by type, so "wild_holder" and 0 feed whichever string and int
            // parameters the constructor declares.
            builder.RegisterType<Slot348ReelsAreaMovementController>()
                .WithParameter(new TypedParameter(typeof(string), "wild_holder"))
                .WithParameter(new TypedParameter(typeof(int), 0))
                .As<IIconMovementController>()
                .InstancePerLifetimeScope();


            // One registration is exposed both as itself and as ISlot348IndicatorController, so
            // both lookups return the same instance within a scope.
            builder.RegisterType<Slot348SpinProgressPanelController<Slot348SpinProgressUIControl>>()
                .AsSelf()
                .As<ISlot348IndicatorController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot348SpinProgressController>()
                .As<ISpinProgressController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot348SpinProgressFacade>()
                .InstancePerLifetimeScope();


            builder.RegisterType<Slot348SpinProgressComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot348ProgressionWinDataProvider>()
                .As<IProgressionWinDataProvider>()
                .InstancePerLifetimeScope();

        }


        /// <summary>
        /// nameof makes the value the literal text "StickFrames", which keeps the registration name
        /// and the controller's string the same.
        /// </summary>
        private class Workers
        {
            public const string StickFrames = nameof(StickFrames);
        }
    }
}
