/*
 * Wraps the machine's remote API calls and adds bet handling around them. Starting a game attaches
 * the bet list to the response. A paid spin first swaps the bet amount for a bet token, while a
 * free spin sends only the request id.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Slot.Slot.Slot361.Api;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.StartGame;
using Newtonsoft.Json;

namespace TelmeRia.Slot.Slot.Slot361.Services
{
    public class Slot361Service : ISlot361Service
    { 
        private readonly ISlot361MaasApi _maasApi;
        private readonly IMaasBetService _betService;
        public Slot361Service(ISlot361MaasApi maasApi, IMaasBetService betServce)
        {
            _maasApi = maasApi;
            _betService = betServce;
        }

        /// <summary>
        /// The start-game request runs first, and the bets, fetched through the cache, are then
        /// written onto its response before it is returned.
        /// </summary>
        public async Task<Slot361MaasStartGameResponse> StartGameAsync()
        {
            var responseStartGame = await _maasApi.StartGameAsync().ConfigureAwait(false);

            var bets = await _betService.GetBetsWithCacheAsync(true);
            responseStartGame.Bets = bets;
            return responseStartGame;
        }

        /// <summary>
        /// The bet amount is exchanged for a bet token before the spin request, and the spin is
        /// sent with that token and the request id.
        /// </summary>
        public async Task<Slot361MaasSpinResponse> SpinAsync(long spinBet, string requestGuid)
        {
            var token = await _betService.GetBetTokenAsync(spinBet);

            return await _maasApi.SpinAsync(token, requestGuid);
        }

        public async Task<Slot361MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
        {
            return await _maasApi.FreeSpinAsync(requestGuid);
        }
    }
}
