namespace TelmeRia.Slot.Slot.Slot309.ReelsSetter
{
    using Autofac;
    using TelmeRia.Slot.Slot.Slot240.FreeSpins;

    /// <summary>Registers the slot 309 random reels setter and the tracker of the super free spins' restore it serves.</summary>
    public class Slot309ReelsSetterModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<InitialReelsSetter>().As<IInitialReelsSetter>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309RandomReelsSetter>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309SuperFreeSpinsRestoreTracker>().InstancePerLifetimeScope();
        }
    }
}
