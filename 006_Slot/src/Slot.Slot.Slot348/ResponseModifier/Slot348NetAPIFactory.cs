/*
 * Registers three response providers with the base provider factory when constructed. They pair
 * the spin, start-game and scatter mini-game messages with their engine-side response types, and
 * only the start-game provider is given the injected modifier.
 */
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot348.ResponseModifier
{
    public class Slot348NetAPIFactory : Core.ReelNetAPI.ProviderFactory
    {
        private readonly IStartGameResponseModifier _startGameModifier;
        
        public Slot348NetAPIFactory(IStartGameResponseModifier startGameModifier)
        {
            _startGameModifier = startGameModifier;
            // Runs after the field is set, because the start-game provider is built from it.
            RegisterProviders();
        }

        protected void RegisterProviders()
        {
            Register<SpinGameResponse, Core.ReelNetAPI.SpinResponse>(
                new SpinResponseProvider());
            Register<StartGameResponse, Core.ReelNetAPI.StartGameResponse>(
                new ModifiableStartGameResponseProvider(_startGameModifier));
            Register<ScatterMiniGameMessage, Core.ReelNetAPI.Model.ScatterResponse>(
                new ScatterGameResponseProvider());
        }
    }
}
