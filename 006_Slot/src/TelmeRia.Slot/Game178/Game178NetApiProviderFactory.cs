/*
 * Maps server message models to client responses for game 178. The start-game reply goes through a
 * game-specific converter that rewrites the opening reels, while spin and scatter replies use the
 * shared providers.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot178
{
    internal class Game178NetApiProviderFactory : ProviderFactory
    {
        public Game178NetApiProviderFactory(IActivityReSpinDetector reSpinDetector)
        {
            // The start converter gets icons 13..31 as the set to randomise, MightyCashIds
            // (13..27) as the set kept during respins, and icons 8..12 as the replacements.
            Register<Slots.Common.API.Model.Machine.StartGameResponse, TelmeRia.Core.ReelNetAPI.StartGameResponse>(new Slot178StartGameResponseProvider(
                Slot178Constants.EmptyIcon,
                Slot178Constants.IconsForSubstituteOnStartGame,
                Slot178Constants.MightyCashIds,
                Slot178Constants.SubstitutingIcons,
                reSpinDetector));
            Register<SpinGameResponse, SpinResponse>(new SpinResponseProvider());
            Register<ScatterMiniGameMessage, ScatterResponse>(new ScatterGameResponseProvider());
        }
    }
}
