/*
 * Registers the collect variant of frenzy: the icon controllers, the collector, the footer
 * animation controller and FrenzyCollectorProcessor as the IFrenzyProcessor, each per lifetime
 * scope. Its workers attach to three states. FrenzyIconsUpdate runs the icon update worker alone.
 * BeginFrenzy and FrenzyRecovery each run a sequence that first resolves a worker registered under
 * the state's own name, then the icon init and icon update workers. Every binding pairs a named
 * worker with a state name through a WorkerStateMachineController registered as
 * IStateMachineStateController.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Collector;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Controller;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Controller.Icon;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Footer;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Worker;
using TelmeRia.Slot.Slot.Slot340.Frenzy.StateMachine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Slot.Slot.Slot340.StateMachine;
using AutofacModule = Autofac.Module;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Module
{
    public class CollectFrenzyModule : AutofacModule
    {
        protected override void Load(Autofac.ContainerBuilder builder)
        {
            RegisterProcessor(builder);
            RegisterWorkers(builder);
        }

        private void RegisterProcessor(Autofac.ContainerBuilder builder)
        {
            builder.RegisterType<CollectableFrenzyIconControllerFactory>().InstancePerLifetimeScope(); 
            builder.RegisterType<CollectableFrenzyIconController>().InstancePerLifetimeScope();
            builder.RegisterType<CollectableFrenzyIconsCollector>().As<ICollectableFrenzyIconsCollector>()
                .InstancePerLifetimeScope();
            builder.RegisterType<CollectableFrenzyIconsController>().As<ICollectableFrenzyIconsController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<CollectableFooterAnimationController>().As<ICollectableFooterAnimationController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<FrenzyCollectorProcessor>().As<IFrenzyProcessor>().InstancePerLifetimeScope();
        }
        
        private void RegisterWorkers(Autofac.ContainerBuilder builder)
        {
            // The update worker is named so the same registration serves both its own state and
            // the two composite sequences below.
            builder.RegisterType<FrenzyIconsUpdateWorker>()
                .Named<IWorker>(Workers.IconsUpdateFrenzy).InstancePerLifetimeScope();
            // Several registrations share IStateMachineStateController; Autofac returns all of
            // them when the collection is resolved and the last one when resolved singly.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.IconsUpdateFrenzy))
                .WithParameter(TypedParameter.From(nameof(Slot340MachineStates.FrenzyIconsUpdate)))
                .As<IStateMachineStateController>().InstancePerLifetimeScope();
            
            builder.RegisterType<FrenzyIconsInitWorker>()
                .Named<IWorker>(Workers.IconsInitFrenzy).InstancePerLifetimeScope();
            // Array order sets run order: the base BeginFrenzy worker, then icon init, then icon
            // update. The lambda resolves these names when the composite is built, so a worker
            // named BeginFrenzy must already be registered in the container.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
                {
                    c.ResolveNamed<IWorker>("BeginFrenzy"),
                    c.ResolveNamed<IWorker>(Workers.IconsInitFrenzy), 
                    c.ResolveNamed<IWorker>(Workers.IconsUpdateFrenzy),
                }))
                .Named<IWorker>(Workers.CompositeBeginFrenzy)
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.CompositeBeginFrenzy))
                .WithParameter(TypedParameter.From("BeginFrenzy"))
                .As<IStateMachineStateController>().InstancePerLifetimeScope();
            
            // Mirrors the begin sequence, so icons are initialised and updated again after the
            // base recovery worker runs.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
                {
                    c.ResolveNamed<IWorker>("FrenzyRecovery"),
                    c.ResolveNamed<IWorker>(Workers.IconsInitFrenzy), 
                    c.ResolveNamed<IWorker>(Workers.IconsUpdateFrenzy),
                }))
                .Named<IWorker>(Workers.CompositeRecoveryFrenzy)
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.CompositeRecoveryFrenzy))
                .WithParameter(TypedParameter.From("FrenzyRecovery"))
                .As<IStateMachineStateController>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Keys for naming and resolving workers; each appears in several registrations, so it must
        /// stay identical across them.
        /// </summary>
        public static class Workers
        {
            public const string IconsInitFrenzy = nameof(IconsInitFrenzy);
            
            public const string IconsUpdateFrenzy = nameof(IconsUpdateFrenzy);
            
            public const string CompositeBeginFrenzy = nameof(CompositeBeginFrenzy);
            
            public const string CompositeRecoveryFrenzy = nameof(CompositeRecoveryFrenzy);
        }
    }
}
