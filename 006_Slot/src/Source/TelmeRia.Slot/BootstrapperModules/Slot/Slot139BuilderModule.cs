/*
 * Reuses the machine 125 module's registrations, changing only the machine id to 139.
 */
namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot139BuilderModule : Slot125BuilderModule
    {
        protected override int MachineId => 139;
    }
}
