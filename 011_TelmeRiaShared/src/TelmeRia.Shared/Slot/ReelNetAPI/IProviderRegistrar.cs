/*
 * Registers response providers into the given provider factory.
 */
namespace TelmeRia.Slot.ReelNetAPI;

using TelmeRia.Core.ReelNetAPI;

public interface IProviderRegistrar
{
    void RegisterProviders(IProviderFactory providerFactory);
}
