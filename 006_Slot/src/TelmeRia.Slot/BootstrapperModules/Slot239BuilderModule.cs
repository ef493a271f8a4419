using Autofac;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Slot 239's module: slot 190's (its builder only takes the progress panel away).
    /// </summary>
    public class Slot239BuilderModule : Slot190BuilderModule
    {
        protected override int SubGameId => 239;
    }
}
