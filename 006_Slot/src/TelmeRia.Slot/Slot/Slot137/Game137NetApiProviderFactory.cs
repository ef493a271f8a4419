/*
 * Converts the server's spin, start game and scatter messages into client responses, sending spin
 * and start game results through injected modifiers after the base conversion. The spin converter
 * remembers the last response it produced, so each modifier call sees the new response together
 * with the one converted before it. The start game converter hands its modifier null as the
 * previous response. The scatter converter is registered without a modifier.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot137
{
    /// <summary>
    /// The answer providers of slot 137 (and the slots made on it): the spin answers go through the spin modifier (with
    /// the answer before them), the last spin of the start game answer through the start game modifier.
    /// </summary>
    internal class Game137NetApiProviderFactory : ProviderFactory
    {
        public Game137NetApiProviderFactory(IResponseModifier<SpinResponse> spinResponseModifier, IResponseModifier<SpinResponse> startGameResponseModifier)
        {
            Register<SpinGameResponse, SpinResponse>(new ModifiedSpinResponseProvider(spinResponseModifier));
            Register<Slots.Common.API.Model.Machine.StartGameResponse, Core.ReelNetAPI.StartGameResponse>(new ModifiedStartGameResponseProvider(startGameResponseModifier));
            Register<ScatterMiniGameMessage, Core.ReelNetAPI.Model.ScatterResponse>(new ScatterGameResponseProvider());
        }

        internal class ModifiedSpinResponseProvider : SpinResponseProvider
        {
            private readonly IResponseModifier<SpinResponse> _modifier;
            /// <summary>
            /// Holds the response returned by the last ConvertObject call on this instance. It is
            /// null until the first spin is converted, so the first Modify call receives null as
            /// the previous response.
            /// </summary>
            private SpinResponse _previous;

            public ModifiedSpinResponseProvider(IResponseModifier<SpinResponse> modifier)
            {
                _modifier = modifier;
            }

            public override SpinResponse ConvertObject(SpinGameResponse obj)
            {
                var response = base.ConvertObject(obj);
                // Modify runs before _previous is replaced, so the modifier compares against the
                // earlier response. Swapping these two lines would pass the response itself as its
                // own previous.
                _modifier.Modify(response, _previous);
                _previous = response;
                return response;
            }
        }

        internal class ModifiedStartGameResponseProvider : StartGameResponseProvider
        {
            private readonly IResponseModifier<SpinResponse> _modifier;

            public ModifiedStartGameResponseProvider(IResponseModifier<SpinResponse> modifier)
            {
                _modifier = modifier;
            }

            public override Core.ReelNetAPI.StartGameResponse ConvertObject(Slots.Common.API.Model.Machine.StartGameResponse gameResponse)
            {
                var response = base.ConvertObject(gameResponse);
                // Only the SpinResponse inside the start game response is modified, and with no
                // previous response.
                _modifier.Modify(response.SpinResponse, null);
                return response;
            }
        }
    }
}
