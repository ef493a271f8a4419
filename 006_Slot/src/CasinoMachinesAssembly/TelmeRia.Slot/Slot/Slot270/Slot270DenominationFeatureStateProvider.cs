/*
 * Reports the denomination feature as active when the bet manager's current feature value is at
 * least the bet value of the last entry in the start-game response's denomination feature list.
 */
using System.Linq;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot270
{
    public class Slot270DenominationFeatureStateProvider : IDenominationFeatureStateProvider
    {
        private readonly IBetManagerProvider _betManager;
        private readonly IStartGameResponseProvider _startGameResponseProvider;

        public Slot270DenominationFeatureStateProvider(IBetManagerProvider betManager,
            IStartGameResponseProvider startGameResponseProvider)
        {
            _betManager = betManager;
            _startGameResponseProvider = startGameResponseProvider;
        }

        public bool IsDenominationFeatureActive()
        {
            var denominationFeature = _startGameResponseProvider.Response.SpinResponse.GetDenominationFeature();
            // Uses the start-game response, not the latest spin, and only its last entry. If that
            // entry maps to a bet value of 100, a feature value of 100 or more is active and 99 is
            // not.
            var denomination = _betManager.BetManager.GetBetValue(denominationFeature.Last());

            return _betManager.BetManager.FeatureValue >= denomination;
        }
    }
}
