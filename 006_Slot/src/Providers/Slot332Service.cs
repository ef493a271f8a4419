/*
 * Wraps the game's server API for three calls. Start game fetches the start payload and then
 * attaches the bet list from the bet service. Spin first exchanges the bet amount for a bet token
 * and then spins with it. Free spin passes the request id straight through.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Slot.Slot.Slot332.Api;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot332.Services
{
    public class Slot332Service : ISlot332Service
    {
        private readonly ISlot332MaasApi _maasApi;
        private readonly IMaasBetService _betService;

        public Slot332Service(
            ISlot332MaasApi maasApi,
            IMaasBetService betService
            )
        {
            _maasApi = maasApi;
            _betService = betService;
        }

        public async Task<Slot332MaasStartGameResponse> StartGameAsync()
        {
            // ConfigureAwait(false) lets the rest of this method, the bet lookup and the
            // assignment, continue off the caller's context.
            var startGame = await _maasApi.GetStartGameAsync().ConfigureAwait(false);
            // Replaces whatever Bets the start payload carried with the bet service's list.
            var bets = await _betService.GetBetsWithCacheAsync(true);
            
            startGame.Bets = bets;

            return startGame;
        }

        public async Task<Slot332MaasSpinResponse> SpinAsync(long spinBet, string requestGuid)
        {
            // The token request must complete before the spin request, because the spin is sent
            // with that token instead of the raw bet.
            var token = await _betService.GetBetTokenAsync(spinBet);
            return await _maasApi.SpinAsync(token, requestGuid);
        }

        public Task<Slot332MaasFreeSpinResponse> FreeSpinAsync(string requestGuid) 
            => _maasApi.FreeSpinAsync(requestGuid);
    }
}
