/*
 * Gives the Slot369 game its server calls for start game, spin, free spin, respin and mini game.
 * It passes each call on to ISlot369MaasApi and adds two steps of its own. Start game gets the bet
 * list attached, and a paid spin first turns its stake into a bet token. Free spins and respins
 * use the request GUID from the caller, while the mini game makes its own.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot369.Api;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.StartGame;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Shared.Maas.Request;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.MiniGame;

namespace TelmeRia.Slot.Slot.Slot369.Services
{
    public class Slot369Service: ISlot369Service
    {
        private readonly ISlot369MaasApi _maasApi;
        private readonly IMaasBetService _betService;
        private readonly IRequestGuidManager _requestGuidManager;

        public Slot369Service(
            ISlot369MaasApi maasApi,
            IMaasBetService betServce,
            IRequestGuidManager requestGuidManager
            )
        {
            _maasApi = maasApi;
            _betService = betServce;
            _requestGuidManager = requestGuidManager;
        }

        public async Task<Slot369MaasStartGameResponse> StartGameAsync()
        {
            // ConfigureAwait(false) means the rest of this method may continue off the calling
            // context, including the bets call.
            var startGame = await _maasApi.StartGameAsync().ConfigureAwait(false);

            var bets = await _betService.GetBetsWithCacheAsync(true);
            // The bet list fetched separately is attached to the server response, so callers get
            // both in one object.
            startGame.Bets = bets;

            return startGame;
        }

        public async Task<Slot369MaasSpinResponse> SpinAsync(long spinBet, string requestGuid)
        {
            // The numeric stake is first exchanged for a token, and only that token and the
            // caller's GUID go to the spin call.
            var betToken = await _betService.GetBetTokenAsync(spinBet);

            return await _maasApi.SpinAsync(betToken, requestGuid);
        }

        public async Task<Slot369MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
        {
            return await _maasApi.FreeSpinAsync(requestGuid);
        }

        public Task<Slot369MaasReSpinResponse> ReSpinAsync(string requestGuid)
        {
            // The API task is returned directly rather than awaited, so its result and any fault
            // pass straight to the caller.
            return _maasApi.ReSpinAsync(requestGuid);
        }

        public async Task<Slot369MaasMinigameResponse> MiniGameAsync()
        {
            // Clearing the "miniGame" entry first makes GetOrCreate produce a new GUID, so each
            // mini-game call sends a different request id.
            _requestGuidManager.Clear("miniGame");

            string requestGuidMg = _requestGuidManager.GetOrCreate("miniGame").ToString();

            return await _maasApi.MiniGameAsync(requestGuidMg);
        }
    }
}
