/*
 * Reuses Slot150BuilderModule's registrations, overriding only MachineId with 226.
 */
namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot226BuilderModule : Slot150BuilderModule
    {
        protected override int MachineId => 226;
    }
}
