/*
 * Thin service over the game API that adds bet handling. Starting a game attaches the bet list,
 * fetched through the bet service with cache, to the API's start response. A paid spin first
 * exchanges the bet amount for a bet token. Free spins and re-spins pass only the request id
 * through to the API.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Slot.Slot.Slot349.Api;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.StartGame;

// ReSharper disable CheckNamespace

namespace TelmeRia.Slot.Slot.Slot349.Services
{
    public class Slot349Service : ISlot349Service
    {
        private readonly ISlot349MaasApi _maasApi;
        private readonly IMaasBetService _betService;

        public Slot349Service(ISlot349MaasApi maasApi, IMaasBetService betServce)
        {
            _maasApi = maasApi;
            _betService = betServce;
        }

        public async Task<Slot349MaasStartGameResponse> StartGameAsync()
        {
            // Because of ConfigureAwait(false), the bet fetch and the assignment below may
            // continue off the calling context.
            var r = await _maasApi.GetStartGameAsync().ConfigureAwait(false);
            var bets = await _betService.GetBetsWithCacheAsync(true);
            r.Bets = bets;
            return r;
        }

        public async Task<Slot349MaasSpinResponse> SpinAsync(long spinBet, string requestGuid)
        {
            // The spin call sends this bet token, not the raw bet amount.
            var token = await _betService.GetBetTokenAsync(spinBet);
            return await _maasApi.SpinAsync(token, requestGuid);
        }

        public async Task<Slot349MaasFreeSpinResponse> FreeSpinAsync(string requestGuid) =>
            await _maasApi.FreeSpinAsync(requestGuid);

        public async Task<Slot349MaasReSpinResponse> ReSpinAsync(string requestGuid) =>
            await _maasApi.ReSpinAsync(requestGuid);
    }
}
