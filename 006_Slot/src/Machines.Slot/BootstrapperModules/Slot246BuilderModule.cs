/*
 * Inherits all of Slot189BuilderModule's setup, overriding only MachineId to return 246.
 */
namespace TelmeRia.Slot.BootstrapperModules {
    public class Slot246BuilderModule : Slot189BuilderModule {
        protected override int MachineId {
            get { return 246; }
        }
    }
}
