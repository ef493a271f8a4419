using Autofac;
using TelmeRia.Shared.Slot.WorkersInfra;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot236.RandomWild;
using TelmeRia.Slot.Slot.Slot278;
using TelmeRia.Slot.Slot.Slot279.FreeSpinsLogic;
using TelmeRia.Slot.Slot.Slot279.FreeSpinsLogic.RandomWild;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot279
{
    /// <summary>
    /// The module of slot 279: slot 278's, with the random wilds of its free spins, which the worker runner component
    /// places after each spin of free spins that brings them.
    /// </summary>
    public class Slot279BuilderModule : Slot278BuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Slot279FreeSpinsConfig>().InstancePerLifetimeScope();
            builder.RegisterType<Slot279ParticlesController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot279PlacementControllerFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot279CompositeRandomWildPlacementController>().As<ISlot236RandomWildPlacementController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot279RandomWildController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot279RandomWildPlacementWorker>().InstancePerLifetimeScope();
            builder.Register(c => new WorkerRunnerSlotComponent(c.Resolve<Slot279RandomWildPlacementWorker>(), c.Resolve<IStageHolder>()))
                .InstancePerLifetimeScope();
        }
    }
}
