using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot141
{
    /// <summary>The answer providers of slot 141: start game, spin and scatter (wheel of fortune) answers.</summary>
    internal class Slot141NetAPIProviderFactory : ProviderFactory
    {
        public Slot141NetAPIProviderFactory()
        {
            Register<SpinGameResponse, SpinResponse>(new SpinResponseProvider());
            Register<Slots.Common.API.Model.Machine.StartGameResponse, Core.ReelNetAPI.StartGameResponse>(new StartGameResponseProvider());
            Register<ScatterMiniGameMessage, Core.ReelNetAPI.Model.ScatterResponse>(new ScatterGameResponseProvider());
        }
    }
}
