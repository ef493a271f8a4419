/*
 * Builds the provider factory for game 170, mapping server response types to client response
 * types. The spin and start-game converters share one sticky-icon helper.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.Slot.Slot170.Helpers;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot170
{
    internal class Game170NetApiProviderFactory : ProviderFactory
    {
        public Game170NetApiProviderFactory() : base()
        {
            // Both providers get this same helper instance. The start-game provider loads sticky
            // positions, and the spin provider later reads and clears them.
            Slot170Helper helpers = new Slot170Helper(new Slot170StickyIconHelper());

            Register<SpinGameResponse, SpinResponse>(new Slot170SpinResponseProvider(helpers.StickyIconHelper));
            Register<Slots.Common.API.Model.Machine.StartGameResponse, TelmeRia.Core.ReelNetAPI.StartGameResponse>(new Slot170StartGameResponseProvider(helpers.StickyIconHelper));

            // Scatter mini-game messages use the shared scatter provider, which keeps no sticky
            // state.
            Register<ScatterMiniGameMessage, TelmeRia.Core.ReelNetAPI.Model.ScatterResponse>(new ScatterGameResponseProvider());
        }
    }
}
