using TelmeRia.Slot.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot129
{
    /// <summary>The answers' providers of slot 129's family (140): the common spin, start and scatter ones.</summary>
    internal class Game129NetAPIProviderFactory : NetAPIProviderFactory
    {
    }
}
