/*
 * Calls the Slot384 Maas API for start game, spin, free spin, free spin mode selection and pick
 * bonus, and adds bet data from the bet service where the API needs it.
 */
using TelmeRia.Shared.Maas.Request;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Slot.Slot.Slot384.Api;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.StartGame;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot384.Services
{    
    public class Slot384Service : ISlot384Service
    {
        private readonly ISlot384MaasApi _maasApi;
        private readonly IMaasBetService _betService;
        private readonly IRequestGuidManager _requestGuidManager;

        public Slot384Service(ISlot384MaasApi maasApi, IMaasBetService betService, IRequestGuidManager requestGuidManager)
        {
            _maasApi = maasApi;
            _betService = betService;
            _requestGuidManager = requestGuidManager;
        }

        public async Task<Slot384MaasStartGameResponse> StartGameAsync()
        {
            var startGame = await _maasApi.StartGameAsync().ConfigureAwait(false);
            // The bets from the API reply are replaced by the bet service's cached bets before the
            // reply is returned.
            var bets = await _betService.GetBetsWithCacheAsync(true);
            startGame.Bets = bets;
            return startGame;
        }

        public async Task<Slot384MaasSpinResponse> SpinAsync(long spinBet, string requestGuid)
        {
            // The bet amount is exchanged for a bet token first, because the API spin call takes
            // the token, not the amount.
            var betToken = await _betService.GetBetTokenAsync(spinBet);
            return await _maasApi.SpinAsync(betToken, requestGuid);
        }

        public async Task<Slot384MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
        {
            return await _maasApi.FreeSpinAsync(requestGuid);
        }

        public async Task<Slot384MaasSelectFreeSpinModeResponse> SelectFreeSpinModeAsync(string requestGuid, string choice)
        {
            return await _maasApi.SelectFreeSpinAsync(requestGuid, choice);
        }

        public async Task<Slot384PickBonusResponse> PlayBonusAsync(int pickId)
        {
            // Clearing the playBonusGame entry first means GetOrCreate yields a guid for this pick
            // instead of one stored by an earlier call; the spin calls take their guid from the
            // caller instead.
            _requestGuidManager.Clear("playBonusGame");
            var requestGuid = _requestGuidManager.GetOrCreate("playBonusGame").ToString();
            return await _maasApi.PlayPickBonusAsync(pickId, requestGuid);
        }
    }
}
