/*
 * Builds the data for the scatter choice popup from the current spin response. It takes the free
 * spins count and derives the super spins count from it by integer division. The coin prize range
 * is the minimum and maximum of the free spins info feature values, or 0 for both when there are
 * none.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot315.ScatterGame
{
    public class Slot315ScatterGamePopupDataProvider
    {
        /// <summary>
        /// Super spins are a quarter of the free spins, rounded down, for example 10 / 4 = 2.
        /// </summary>
        private const int SpinsDivider = 4;

        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly IBetManagerProvider _betManagerProvider;

        public Slot315ScatterGamePopupDataProvider(
            IResponseProvider<SpinResponse> responseProvider,
            IBetManagerProvider betManagerProvider)
        {
            _responseProvider = responseProvider;
            _betManagerProvider = betManagerProvider;
        }

        public Slot315ScatterGamePopupDto GetData()
        {
            var bet = _betManagerProvider.BetManager.TotalFeatureValue;
            var freeSpins = _responseProvider.Current.FreeSpins.Count;

            var freeSpinsAmount = _responseProvider.Current
                .GetFreeSpinsInfoFeature()
                .Select(x => x.value)
                .ToList();

            // Values are read from the response at call time, so the response must already hold
            // the scatter data.
            return new Slot315ScatterGamePopupDto
            {
                FreeSpinsCount = freeSpins,
                SuperSpinsCount = freeSpins / SpinsDivider,
                CoinsPrizeMin = freeSpinsAmount.IsNullOrEmpty() ? 0 : (long)freeSpinsAmount.Min(),
                CoinsPrizeMax = freeSpinsAmount.IsNullOrEmpty() ? 0 : (long)freeSpinsAmount.Max()
            };
        }
    }
}
