/*
 * Reports the average bet of the most recent spin response. GetLastResponse uses the current spin
 * response when one exists and otherwise falls back to the SpinResponse held in the start-game
 * response; GetAverageBet is then read from whichever was chosen.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot278.AverageBet
{
    public class Slot278AverageBetProvider : IAverageBetDataProvider
    {
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot278AverageBetProvider(
            IStartGameResponseProvider startGameResponseProvider,
            IResponseProvider<SpinResponse> responseProvider,
            IBetManagerProvider betManagerProvider)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _responseProvider = responseProvider;
        }

        public double GetAverageBet()
        {
            var lastResponse = GetLastResponse();
            return lastResponse.GetAverageBet();
        }

        /// <summary>
        /// For example, while Current is null the start-game SpinResponse is used; once Current is
        /// set, it takes precedence on every later call.
        /// </summary>
        private SpinResponse GetLastResponse()
        {
            var result = _startGameResponseProvider.Response.SpinResponse;
            if (_responseProvider.Current != null)
            {
                result = _responseProvider.Current;
            }
            return result;
        }
    }
}
