
/*
 * Inherits every slot 309 registration, overriding only MachineId to 358.
 */
namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot358BuilderModule : Slot309BuilderModule
    {
        protected override int MachineId => 358;
    }
}
