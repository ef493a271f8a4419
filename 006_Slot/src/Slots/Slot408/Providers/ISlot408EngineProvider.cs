/*
 * Returns an IReelEngine.
 */
using TelmeRia.Core;

namespace TelmeRia.Slot.Slot.Slot408.Providers
{
    public interface ISlot408EngineProvider
    {
        IReelEngine GetEngine();
    }
}
