using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.ReelNetAPI
{
    /// <summary>
    /// Registers the common spin and start game providers in the game's provider factory; a slot with its own
    /// answers overrides the one it changes.
    /// </summary>
    public class CommonProviderRegistrar : IProviderRegistrar
    {
        public void RegisterProviders(IProviderFactory providerFactory)
        {
            RegisterSpinProvider(providerFactory);
            RegisterStartGameProvider(providerFactory);
        }

        protected virtual void RegisterSpinProvider(IProviderFactory factory)
        {
            factory.Register<SpinGameResponse, SpinResponse>(new SpinResponseProvider());
        }

        protected virtual void RegisterStartGameProvider(IProviderFactory factory)
        {
            factory.Register<Slots.Common.API.Model.Machine.StartGameResponse, Core.ReelNetAPI.StartGameResponse>(new StartGameResponseProvider());
        }
    }
}
