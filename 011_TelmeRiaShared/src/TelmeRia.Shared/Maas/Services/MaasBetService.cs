using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Slot;
using Slots.Common.API;
using Slots.Common.API.Model;

namespace TelmeRia.Shared.Maas.Services
{
    /// <summary>
    /// The bets of the current Maas slot from the smart bet api, kept till a forced update: the bets themselves,
    /// the token of a bet for the spin request and the bets by their eligibility id.
    /// </summary>
    public class MaasBetService : IMaasBetService
    {
        private readonly ISmartBetApi _betsApi;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;

        private readonly ResponseWithCache<MaasBetDto> _bets = new ResponseWithCache<MaasBetDto>(ResponseCacheTimeOut.None);

        public MaasBetService(ISmartBetApi betsApi, ICurrentSlotIdStorage currentSlotIdStorage)
        {
            _betsApi = betsApi;
            _currentSlotIdStorage = currentSlotIdStorage;
        }

        public Task<MaasBetDto> GetBetsWithCacheAsync(bool forceUpdate)
        {
            if (forceUpdate)
            {
                _bets.Reset();
            }

            return _bets.GetValue(async () =>
            {
                var response = await _betsApi.GetBetsAsync(_currentSlotIdStorage.CurrentSlotId);

                return new MaasBetDto(response.Bets, response.LastBet, response.HigherMaxBet, response.OriginalMaxBet);
            });
        }

        public async Task<string> GetBetTokenAsync(long bet)
        {
            var bets = await GetBetsWithCacheAsync(false);

            return bets.Bets.TryGetValue(bet.ToString(), out var eligibilityBet) ? eligibilityBet.Token : null;
        }

        public async Task<IDictionary<int, long>> GetEligibilityBetsAsync()
        {
            var bets = await GetBetsWithCacheAsync(false);

            return bets.Bets.ToDictionary(bet => bet.Value.EligibleId, bet => long.Parse(bet.Key));
        }
    }
}
