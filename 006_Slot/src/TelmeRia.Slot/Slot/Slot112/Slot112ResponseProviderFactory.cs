using TelmeRia.Slot.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot112
{
    /// <summary>The answer providers of slot 112: the server's common spin, start game and scatter mini game answers.</summary>
    internal class Slot112ResponseProviderFactory : NetAPIProviderFactory
    {
    }
}
