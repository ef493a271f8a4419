/*
 * Registers three response converters for game 135: spin results go through the generic spin
 * provider, start-game data through the game-specific start provider, and scatter mini-game
 * messages through the scatter provider, each keyed by server type and client type.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot135
{
    /// <summary>
    /// Фабрика поставщиков ответов для игры 135
    /// </summary>
    internal class Game135NetApiProviderFactory : ProviderFactory
    {
        public Game135NetApiProviderFactory()
        {
            Register<SpinGameResponse, SpinResponse>(new SpinResponseProvider());
            Register<Slots.Common.API.Model.Machine.StartGameResponse, Core.ReelNetAPI.StartGameResponse>(new Slot135StartGameResponseProvider());
            Register<ScatterMiniGameMessage, Core.ReelNetAPI.Model.ScatterResponse>(new ScatterGameResponseProvider());
        }
    }
}
