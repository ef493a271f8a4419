/*
 * Computes the average bet as the last spin response's average bet times the current line count.
 * If that product is not positive, it falls back to the bet manager's total feature value.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot277.AverageBet
{
    public class Slot277AverageBetProvider : IAverageBetDataProvider
    {
        #region Fields

        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IBetManagerProvider _betManagerProvider;

        #endregion

        #region Constructor

        public Slot277AverageBetProvider(IStartGameResponseProvider startGameResponseProvider,
                                         IResponseProvider<SpinResponse> responseProvider,
                                         IBetManagerProvider betManagerProvider)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _responseProvider = responseProvider;
            _betManagerProvider = betManagerProvider;
        }

        #endregion

        #region Public Methods

        public double GetAverageBet()
        {
            // For example, an average of 0.5 per line with 20 lines gives 10.
            double avgBet = GetLastResponse().GetAverageBet() * _betManagerProvider.BetManager.LinesCount;

            // A product of zero or less, including one from a zero line count, falls back to
            // TotalFeatureValue.
            if (avgBet <= 0)
            {
                avgBet = _betManagerProvider.BetManager.TotalFeatureValue;
            }

            return avgBet;
        }

        #endregion

        #region Private Methods

        private SpinResponse GetLastResponse()
        {
            // When the current response is null, the spin response inside the start-game response
            // is used instead.
            var avgBetSpinResponse = _startGameResponseProvider.Response.SpinResponse;

            if (_responseProvider.Current != null)
            {
                avgBetSpinResponse = _responseProvider.Current;
            }

            return avgBetSpinResponse;
        }

        #endregion
    }
}
