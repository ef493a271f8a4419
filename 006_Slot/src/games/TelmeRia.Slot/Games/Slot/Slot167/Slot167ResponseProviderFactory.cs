/*
 * Registers the response converters for game 167. Spin responses use the shared
 * SpinResponseProvider, start-game responses use Slot167StartGameResponseProvider, and scatter
 * mini-game messages become ScatterResponse.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot167
{
    internal class Slot167ResponseProviderFactory : ProviderFactory
    {
        public Slot167ResponseProviderFactory()
        {
            Register<SpinGameResponse, SpinResponse>(new SpinResponseProvider());
            Register<Slots.Common.API.Model.Machine.StartGameResponse, Core.ReelNetAPI.StartGameResponse>(new Slot167StartGameResponseProvider());
            Register<ScatterMiniGameMessage, ScatterResponse>(new ScatterGameResponseProvider());
        }
    }
}
