/*
 * Extends the Slot307 Autofac module with this slot's spin-stop workers. After the base
 * registrations, one regular-stop worker type is bound under two animation names and a free-spin
 * worker under a third, each shared within a lifetime scope.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Slot.WorkersInfra;
using TelmeRia.Slot.Slot.Slot318.Animations;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot318BuilderModule : Slot307BuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Runs first so that these named registrations come after the base ones, and Autofac
            // resolves the last registration for a name.
            base.Load(builder);
            builder.RegisterType<Slot318RegularSpinStopWorker>()
                .Named<IWorker>(RegularAnimation)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot318RegularSpinStopWorker>()
                .Named<IWorker>(ScatterAnimation)
                .InstancePerLifetimeScope();

            // The worker's IReelSoundModel argument comes from the registration keyed
            // "FreeSpinsSounds" rather than the default one.
            builder.RegisterType<Slot318FreeSpinStopWorker>()
                .Named<IWorker>(FreeSpinAnimation)
                .WithParameter(ResolvedParameter.ForKeyed<TelmeRia.Core.Sounds.IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();
        }
    }
}
