using TelmeRia.Slot.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot91
{
    /// <summary>The answers' providers of slot 91: the common spin, start and scatter ones.</summary>
    internal class Game91NetAPIProviderFactory : NetAPIProviderFactory
    {
    }
}
