/*
 * Turns the current spin response, the free-spins config, the total bet multiplier service and the
 * bet manager into the values the top panel shows. These are the panel state, remaining spins,
 * wilds counters, win, bet and multiplier. Where the server data is absent or empty, it falls back
 * to configured defaults. The mode lookups use First, so the response's mode id must match a
 * configured free-spins type or the call throws.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.FreeSpins;
using TelmeRia.Shared.Slot.TotalBetMultiplier;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins
{
    public class Slot277FreeSpinsTopPanelDataProvider
    {
        /// <summary>
        /// Shown as the previous wilds counter when the service has no previous multiplier.
        /// </summary>
        private const int EmptyCounterValue = 0;

        private readonly Slot277FreeSpinsConfig _freeSpinsConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ITotalBetMultiplierService _multiplierService;
        private readonly IBetManagerProvider _betManagerProvider;

        public Slot277FreeSpinsTopPanelDataProvider(Slot277FreeSpinsConfig freeSpinsConfig,
            IResponseProvider<SpinResponse> responseProvider,
            ITotalBetMultiplierService multiplierService,
            IBetManagerProvider betManagerProvider)
        {
            _freeSpinsConfig = freeSpinsConfig;
            _responseProvider = responseProvider;
            _multiplierService = multiplierService;
            _betManagerProvider = betManagerProvider;
        }

        public string GetTopPanelState()
        {
            int freeSpinsTypeId = _responseProvider.Current.freeSpinModeId;

            var type = _freeSpinsConfig.FreeSpinsTypes
                .First(t => t.FreeSpinsType == freeSpinsTypeId);
            return type.TopPanelState;
        }

        public int GetFreeSpinsCounter()
        {
            // Remaining spins are total minus current, so 10 total and 7 played gives 3.
            int counter = _responseProvider.Current.TotalFreeSpins - _responseProvider.Current.CurrentFreeSpins;
            // A result below 1, such as 10 total and 10 played giving 0, shows the configured
            // default instead of 0 or a negative number.
            return counter >= 1 ? counter : _freeSpinsConfig.DefaultFreeSpinCounterValue;
        }

        public int GetFreeSpinsWildsCounter()
        {
            var multiplier = _multiplierService.GetMultiplier();

            // The Empty model means no multiplier is active, so the configured default wilds count
            // is shown; otherwise the multiplier's own value is used.
            return multiplier == TotalBetMultiplierModel.Empty ?
                _freeSpinsConfig.DefaultWildsCounterValue :
                multiplier.Multiplier;
        }

        public int GetFreeSpinsWildsPreviousCounter()
        {
            var previousMultiplier = _multiplierService.GetPreviousMultiplier();

            // With no previous multiplier the previous counter is 0 rather than the configured
            // default, unlike the current counter.
            return previousMultiplier == TotalBetMultiplierModel.Empty ?
                EmptyCounterValue :
                previousMultiplier.Multiplier;
        }

        public long GetWinAmount()
        {
            return _responseProvider.Current.WinAmount;
        }

        public long GetFeatureBetValue()
        {
            var multiplier = _multiplierService.GetMultiplier();

            // While a multiplier is active, its total bet is shown, truncated by the cast to long;
            // otherwise the bet manager's total feature value is shown.
            return multiplier == TotalBetMultiplierModel.Empty ?
                _betManagerProvider.BetManager.TotalFeatureValue :
                (long)multiplier.TotalBet;
        }

        public double GetMultiplier()
        {
            var spinResponse = _responseProvider.Current;
            // Only the first multiplier feature item is used, and when the response has none, the
            // current mode's default multiplier applies.
            MultiplierMessageItem multiplierMessageItem = spinResponse.GetMultiplierFeature().FirstOrDefault();

            return multiplierMessageItem?.MultiplierValue ?? GetDefaultMultiplier();
        }

        /// <summary>
        /// Reads the mode id from the current response at call time, so it follows any mode change
        /// made by UpdateMode.
        /// </summary>
        private double GetDefaultMultiplier()
        {
            var type = _freeSpinsConfig.FreeSpinsTypes
                .First(i => i.FreeSpinsType == _responseProvider.Current.freeSpinModeId);
            return type.DefaultFreeSpinsMultiplier;
        }
    }
}
