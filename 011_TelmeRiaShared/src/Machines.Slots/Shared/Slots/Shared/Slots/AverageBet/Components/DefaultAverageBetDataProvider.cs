/*
 * Finds the average bet in the latest spin response. That is the current response if one exists,
 * and otherwise the spin response inside the start game response.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Monosyne.Ext;

namespace TelmeRia.Shared.Slot.AverageBet
{
    public class DefaultAverageBetDataProvider : IAverageBetDataProvider
    {
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Managers.IBetManagerProvider _betManagerProvider;

        public DefaultAverageBetDataProvider(IStartGameResponseProvider startGameResponseProvider,
            IResponseProvider<SpinResponse> responseProvider,
            Managers.IBetManagerProvider betManagerProvider)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _responseProvider = responseProvider;
            _betManagerProvider = betManagerProvider;
        }

        public double GetAverageBet()
        {
            var lastResponse = GetLastResponse();
            var averageBet = lastResponse.AverageBet;
            // If the average bet feature list is present and not empty, its first entry overrides
            // the response's own AverageBet field.
            var averageBetList = lastResponse.GetAverageBetFeature();
            if (!averageBetList.IsNullOrEmpty())
            {
                averageBet = averageBetList.First().AverageBet;
            }

            // A value of zero or less falls back to the bet manager's TotalFeatureValue. Example:
            // AverageBet 0 with no feature list returns TotalFeatureValue, while a list whose
            // first entry is 2.5 returns 2.5.
            if (averageBet <= 0)
            {
                averageBet = _betManagerProvider.BetManager.TotalFeatureValue;
            }

            return averageBet;
        }

        private SpinResponse GetLastResponse()
        {
            var lastResponse = _startGameResponseProvider.Response.SpinResponse;
            if (_responseProvider.Current != null)
            {
                lastResponse = _responseProvider.Current;
            }

            return lastResponse;
        }
    }
}
