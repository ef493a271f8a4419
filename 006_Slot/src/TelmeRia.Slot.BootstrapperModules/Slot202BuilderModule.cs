namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>Slot 202: slot 125's scope with its own machine id (as Slot139BuilderModule).</summary>
    public class Slot202BuilderModule : Slot125BuilderModule
    {
        protected override int MachineId => 202;
    }
}
