/*
 * Registers the watermark collector and the watermark worker per lifetime scope. The worker is
 * keyed by the name in Workers.WatermarksCollectingWorker, so it is resolved by that name rather
 * than as a plain IWorker.
 */
using Autofac;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot379.Features.Album;
using TelmeRia.Slot.Slot.Slot379.Features.Watermarks;

namespace TelmeRia.Slot.Slot.Slot379.Module
{
    public class Slot379WatermarksModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Per scope, so the worker and any other consumer in the scope share one collector and
            // its fly holder.
            builder.RegisterType<Slot379WatermarksCollector>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot379WatermarksWorker>()
                .Named<IWorker>(Workers.WatermarksCollectingWorker)
                .InstancePerLifetimeScope();
        }

        public static class Workers
        {
            /// <summary>
            /// Key used both to register the worker and, by whoever resolves it, to pick it out
            /// among other IWorker registrations.
            /// </summary>
            public const string WatermarksCollectingWorker = "WatermarksCollectingWorker";
        }
    }
}
