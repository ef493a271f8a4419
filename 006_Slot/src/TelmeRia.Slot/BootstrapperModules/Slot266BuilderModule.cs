namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The module of slot 266: its builder is 242's, and so is what it registers (its config, slot params, respins and
    /// pigs, 237's chests and jackpots); 266's own settings come from its custom config.
    /// </summary>
    public class Slot266BuilderModule : Slot242BuilderModule
    {
    }
}
