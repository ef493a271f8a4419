namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The scope of slot 265, a machine of slot 238's family (Slot265Builder is a Slot238Builder): slot 238's
    /// registrations, with 265's own config.
    /// </summary>
    public class Slot265BuilderModule : Slot238BuilderModule
    {
        protected override int MachineId => 265;
    }
}
