namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Slot 195: slot 178's machine (Slot195Builder is a Slot178Builder) on its own configs, as 227's module is.
    /// </summary>
    public class Slot195BuilderModule : Slot178BuilderModule
    {
        protected override int MachineId => 195;
    }
}
