namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>Slot 176: slot 155's machine on its own custom config.</summary>
    public class Slot176BuilderModule : Slot155BuilderModule
    {
        protected override int SubGameId => 176;
    }
}
