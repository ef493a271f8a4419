using Autofac;
using TelmeRia.Slot.Slot.Slot288.Wheel;
using TelmeRia.Slot.Wheel;

namespace TelmeRia.Slot.Slot.Slot288.Modules
{
    /// <summary>
    /// Slot 288's jackpot wheel: its config, sector sound, facade and the wheel popup's controller, which the wheel
    /// iteration of the fallen icons opens for a lock it link prize.
    /// </summary>
    public class Slot288WheelModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot288WheelConfig>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<Slot288SectorChangedSoundHandler>().As<IWheelSectorChangedSoundHandler>().InstancePerLifetimeScope();
            builder.RegisterType<Slot288WheelControllerFacade>().InstancePerLifetimeScope();
            builder.RegisterType<Slot288WheelController>().ExternallyOwned();
            builder.RegisterType<Slot288WheelIterationProcessor>().InstancePerLifetimeScope();
        }
    }
}
