/*
 * Supplies the bet values used during respins and switches their source on a single check. When
 * the global progress value in the current spin response equals the configured maximum size, the
 * super-respins case, bets are read from the response's average bet. Otherwise they come from the
 * bet manager's feature values. GetAverageTotalBet ignores that check and always uses the
 * response, so its result can differ from GetTotalBet outside super respins.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot287.Config;
using TelmeRia.Slot.Slot.Slot287.Progress;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot287.ReSpins {
    internal class Slot287BetProvider {
        private readonly IResponseProvider<SpinResponse> _spinResponse;
        private readonly IBetManagerProvider _betProvider;
        private readonly Slot287CommonConfig _config;

        /// <summary>
        /// Re-read on every call, so it follows whichever spin response is current; any other
        /// progress value, including one below the maximum, counts as not super respins.
        /// </summary>
        private bool IsOnSuperRespins =>
            _spinResponse.Current.GetProgressValue(_config.GlobalProgressId) == _config.ProgressMaxSize;

        public Slot287BetProvider(
            IResponseProvider<SpinResponse> spinResponse,
            IBetManagerProvider betProvider,
            Slot287CommonConfig config) {

            _spinResponse = spinResponse;
            _betProvider = betProvider;
            _config = config;
        }

        public double GetBet() {
            // gets from spinResposne for super respins and from betmanager otherwise
            if (IsOnSuperRespins) {
                return _spinResponse.Current.GetAverageBet();
            }

            return _betProvider.BetManager.FeatureValue;
        }

        public double GetTotalBet() {
            // gets from spinResposne for super respins and from betmanager otherwise
            if(IsOnSuperRespins) {
                // The total is the per-line average bet multiplied by the line count, for example
                // 2.5 on 20 lines gives 50.
                return  _spinResponse.Current.GetAverageBet() * _spinResponse.Current.LinesCount;
            }

            return _betProvider.BetManager.TotalFeatureValue;
        }

        /// <summary>
        /// Always computed from the response, even when the bet manager would answer GetTotalBet.
        /// </summary>
        public double GetAverageTotalBet() {
            return _spinResponse.Current.GetAverageBet() * 
                _spinResponse.Current.LinesCount;
        }
    }
}
