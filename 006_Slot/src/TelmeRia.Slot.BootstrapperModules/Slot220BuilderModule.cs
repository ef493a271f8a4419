/*
 * Machine 220 reuses slot 189's module, overriding only MachineId to 220.
 */
namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot220BuilderModule : Slot189BuilderModule
    {
        protected override int MachineId => 220;
    }
}
