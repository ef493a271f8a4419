/*
 * Reuses Slot189BuilderModule's registrations, overriding only MachineId with 233.
 */
namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot233BuilderModule : Slot189BuilderModule
    {
        protected override int MachineId => 233;
    }
}
