/*
 * Keeps the slot 305 registrations and fills the slot-specific hook with the slot 360 jackpot and
 * re-spins modules.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot360;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot360BuilderModule : Slot305BuilderModule
    {
        protected override void RegisterSlotSpecificModule(ContainerBuilder builder)
        {
            builder.RegisterModule<Slot360JackpotModule>(); 
            builder.RegisterModule<Slot360ReSpinsModule>();
        }
    }
}
