/*
 * Sits between game code and the machine's API client. It adds what the server call alone lacks
 * and passes everything else straight through. After a start-game call, it looks up the cached bet
 * list and puts that list in place of the reply's Bets. A spin first turns the numeric bet into a
 * bet token. Free spin, respin and mini-game calls forward their arguments unchanged.
 */
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.StartGame;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot390.Api
{
    public class Slot390Service : ISlot390Service
    {
        private readonly ISlot390MaasApi _maasApi;
        private readonly IMaasBetService _betService;

        public Slot390Service(ISlot390MaasApi maasApi, IMaasBetService betService)
        {
            _maasApi = maasApi;
            _betService = betService;
        }

        public async Task<Slot390MaasStartGameResponse> StartGameAsync()
        {
            // ConfigureAwait(false) lets the code after this await continue off the captured
            // context, so the bet lookup and the assignment below may run on a thread-pool thread.
            var startGame = await _maasApi.GetStartGameAsync().ConfigureAwait(false);
            var bets = await _betService.GetBetsWithCacheAsync(true);
          
            startGame.Bets = bets;

            return startGame;
        }

        public async Task<Slot390MaasSpinResponse> SpinAsync(long spinBet, string requestGuid)
        {
            // The server receives the token from the bet service, not the numeric bet itself.
            var betToken = await _betService.GetBetTokenAsync(spinBet);
            return await _maasApi.SpinAsync(betToken, requestGuid);
        }

        public async Task<Slot390MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
        {
            return await _maasApi.FreeSpinAsync(requestGuid);
        }

        public async Task<Slot390MaasReSpinResponse> ReSpinAsync(string requestGuid)
        {
            return await _maasApi.ReSpinAsync(requestGuid);
        }

        public async Task<Slot390MaasMiniGameResponse> SelectMiniGameAsync(string requestGuid, string choice)
        {
            return await _maasApi.SelectMiniGameAsync(requestGuid, choice);
        }
    }
}
