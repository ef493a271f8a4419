/*
 * Maps each server message type to the provider that converts it into the client model. Spin and
 * scatter mini-game messages use the shared providers, and start-game messages go through the
 * Slot119 provider.
 */
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Slots.Common.API.Model.Machine;

using ReelNetAPIProviderFactory = TelmeRia.Core.ReelNetAPI.ProviderFactory;

namespace TelmeRia.Slot.Slot.Slot119
{
    class Game119NetAPIProviderFactory : ReelNetAPIProviderFactory
    {
        public Game119NetAPIProviderFactory()
        {
            Register<SpinGameResponse, TelmeRia.Core.ReelNetAPI.SpinResponse>(new SpinResponseProvider());
            Register<StartGameResponse, TelmeRia.Core.ReelNetAPI.StartGameResponse>(new Slot119StartGameResponseProvider());
            Register<ScatterMiniGameMessage, ScatterResponse>(new ScatterGameResponseProvider());
        }
    }
}
