/*
 * Registers the Slot321 wheel and wheel multiplier types as externally owned, so the container
 * never disposes them.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot321.Wheel;
using TelmeRia.Slot.Slot.Slot321.Wheel.Multiplier;

namespace TelmeRia.Slot.Slot.Slot321.Modules
{
    public class Slot321WheelModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Externally owned types are created anew on each resolve by default, and their owner
            // must dispose them.
            builder.RegisterType<Slot321WheelController>().ExternallyOwned();
            builder.RegisterType<Slot321WheelDataProvider>().ExternallyOwned();
            builder.RegisterType<Slot321WheelMultiplierParticlesController>().ExternallyOwned();
            builder.RegisterType<Slot321WheelMultiplierController>().ExternallyOwned();
        }
    }
}
