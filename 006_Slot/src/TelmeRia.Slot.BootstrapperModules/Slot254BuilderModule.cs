namespace TelmeRia.Slot.BootstrapperModules
{
    // Machine 254 is built on machine 118's builder (Slot254Builder : Slot118Builder), as 217 is: 118's module,
    // reading its own custom config.
    public class Slot254BuilderModule : Slot118BuilderModule
    {
        protected override int SubGameId => 254;
    }
}
