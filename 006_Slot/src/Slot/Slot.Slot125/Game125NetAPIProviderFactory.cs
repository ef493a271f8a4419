/*
 * Registers the slot 125 response providers with the base factory. Spin, start-game and scatter
 * mini-game messages are each mapped to their reel net API response type.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot125
{
    /// <summary>
    /// Game 125 net api provider factory
    /// </summary>
    class Game125NetAPIProviderFactory : ProviderFactory
    {
        public Game125NetAPIProviderFactory(Config.Slot125Config slotConfig)
        {
        Register<SpinGameResponse, SpinResponse>(new SpinResponseProvider());
            // Only the start-game provider receives the slot configuration. The spin and scatter
            // providers are built without arguments.
            Register<Slots.Common.API.Model.Machine.StartGameResponse, Core.ReelNetAPI.StartGameResponse>(new Slot125StartGameResponseProvider(slotConfig));
            Register<ScatterMiniGameMessage, Core.ReelNetAPI.Model.ScatterResponse>(new ScatterGameResponseProvider());
        }
    }
}
