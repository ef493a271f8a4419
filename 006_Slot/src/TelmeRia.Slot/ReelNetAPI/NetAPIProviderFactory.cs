using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.ReelNetAPI
{
    /// <summary>
    /// The response providers of a slot that plays the server's common answers: the spin, the start game and the
    /// scatter mini game. A slot with its own answers derives and registers its providers over these.
    /// </summary>
    public class NetAPIProviderFactory : ProviderFactory
    {
        public NetAPIProviderFactory()
        {
            Register<SpinGameResponse, SpinResponse>(new SpinResponseProvider());
            Register<Slots.Common.API.Model.Machine.StartGameResponse, Core.ReelNetAPI.StartGameResponse>(new StartGameResponseProvider());
            Register<ScatterMiniGameMessage, ScatterResponse>(new ScatterGameResponseProvider());
        }
    }
}
