/*
 * Reuses Slot178BuilderModule's registrations, overriding only MachineId with 227.
 */
namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot227BuilderModule : Slot178BuilderModule
    {
        protected override int MachineId => 227;
    }
}
