namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The module of slot 267: its builder is slot 252's, and nothing of 267's own stands in the sources, so its
    /// module is 252's (its config, slot params, engines and respins; a guess, as 264's).
    /// </summary>
    public class Slot267BuilderModule : Slot252BuilderModule
    {
    }
}
