/*
 * Wraps the slot's Maas API calls. A start-game response is given the bet list before it is
 * returned, and a spin exchanges the bet amount for a bet token. Free spins and re-spins pass only
 * the request GUID through.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Slot.Slot.Slot409.Api.Dto;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.StartGame;
using ISlot409MaasApi = TelmeRia.Slot.Slot.Slot409.Api.Dto.ISlot409MaasApi;

namespace TelmeRia.Slot.Slot.Slot409.Services
{
    public class Slot409Service : ISlot409Service
    {
        private readonly ISlot409MaasApi _maasApi;
        private readonly IMaasBetService _betService;

        public Slot409Service(ISlot409MaasApi maasApi, IMaasBetService betService)
        {
            _maasApi = maasApi;
            _betService = betService;
        }
        
        public async Task<Slot409MaasStartGameResponse> StartGameAsync()
        {
            // ConfigureAwait(false) lets the code that follows run off the calling context, so it
            // must not touch context-bound state.
            var model = await _maasApi.StartGameAsync().ConfigureAwait(false);
            var bets = await _betService.GetBetsWithCacheAsync(true);
            // The start-game DTO is changed in place, so callers get the bets on the same object
            // the API returned.
            model.Bets = bets;
            return model;
        }

        public async Task<Slot409MaasSpinResponse> SpinAsync(long spinBet, string requestGuid)
        {
            // A bet token is obtained first and sent in place of the raw bet amount, so both calls
            // must succeed for a spin to happen.
            var betToken = await _betService.GetBetTokenAsync(spinBet);
            return await _maasApi.SpinAsync(betToken, requestGuid);
        }

        public Task<Slot409MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
        {
            // No bet token is requested here, unlike SpinAsync; only the request GUID is sent.
            return _maasApi.FreeSpinAsync(requestGuid);
        }

        public Task<Slot409MaasReSpinResponse> ReSpinAsync(string requestGuid)
        {
            return _maasApi.ReSpinAsync(requestGuid);
        }
    }
}
