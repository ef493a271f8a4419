/*
 * Supplies the bet used to value dynamic icon wins. Normally this is the bet manager's
 * FeatureValue; while IsOnAverageBet is set, it is the average bet from the response.
 */
using Slots.Common;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot308.Bet
{
    class Slot308BetProvider
    {
        private readonly IBetManagerProvider _betProvider;
        private readonly IResponseProvider<SpinResponse> _spinResponse;
        private readonly IStartGameResponseProvider _startResponse;

        public bool IsOnAverageBet { get; set; }

        /// <summary>
        /// When there is no current spin response, the spin response inside the start game response
        /// is used instead.
        /// </summary>
        private SpinResponse Response => _spinResponse.Current ?? _startResponse.Response.SpinResponse;

        public Slot308BetProvider(IBetManagerProvider betProvider, IStartGameResponseProvider startResponse, IResponseProvider<SpinResponse> spinResponse)
        {
            _betProvider = betProvider;
            _spinResponse = spinResponse;
            _startResponse = startResponse;
        }

        public double GetBet()
        {
            if (!IsOnAverageBet)
            {
                return _betProvider.BetManager.FeatureValue;
            }

            return Response.GetAverageBet();
        }
    }
}
