/*
 * Module for machine 341 that inherits all registrations of Slot275BuilderModule unchanged.
 */
namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot341BuilderModule : Slot275BuilderModule
    {
        protected int MachineId => 341;
    }
}
