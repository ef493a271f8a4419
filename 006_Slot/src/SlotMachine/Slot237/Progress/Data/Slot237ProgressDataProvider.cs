/*
 * Builds the progress data snapshot that the progress steps consume, from the latest spin
 * response. It copies the reel grid and the progressive states into a fresh Slot237ProgressData on
 * every call.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot237.Progress.Data
{
    public class Slot237ProgressDataProvider : IProgressDataProvider<Slot237ProgressData>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;

        public Slot237ProgressDataProvider(IResponseProvider<SpinResponse> responseProvider, IStartGameResponseProvider startGameResponseProvider)
        {
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
        }

        public Slot237ProgressData GetData()
        {
            // When no current spin response is available, the spin response stored with the
            // start-game response is used instead, so a snapshot can still be built before any
            // spin result exists.
            var currentResponse = _responseProvider.Current ?? _startGameResponseProvider.Response.SpinResponse;
            return new Slot237ProgressData
            {
                ViewReels = currentResponse.ViewReels,
                ProgressiveStates = currentResponse.GetProgressiveStates()
            };
        }
    }
}
