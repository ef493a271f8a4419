/*
 * Wraps the Slot377 MAAS API calls for starting the game, spinning, free spinning and playing the
 * pick bonus. Only start-game and spin involve the bet service; the free-spin and pick-bonus calls
 * pass straight through.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Slot.Slot.Slot377.Api;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.PickBonus;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot377.Services
{
    public class Slot377Service : ISlot377Service
    {
        private readonly ISlot377MaasApi _maasApi;
        private readonly IMaasBetService _betService;

        public Slot377Service(ISlot377MaasApi maasApi, IMaasBetService betService)
        {
            _maasApi = maasApi;
            _betService = betService;
        }

        public async Task<Slot377MaasStartGameResponse> StartGameAsync()
        {
            var startGame = await _maasApi.StartGameAsync().ConfigureAwait(false);
            // The list from the bet service, called with true, overwrites the response's Bets.
            // Callers therefore see that list and never the value the API put in that field.
            var bets = await _betService.GetBetsWithCacheAsync(true);
            startGame.Bets = bets;

            return startGame;
        }

        public async Task<Slot377MaasSpinResponse> SpinAsync(long spinBet, string requestGuid)
        {
            // The numeric bet is first exchanged for a bet token. The API spin call receives the
            // token, not the amount, together with the same request guid.
            var betToken = await _betService.GetBetTokenAsync(spinBet);
            return await _maasApi.SpinAsync(betToken, requestGuid);
        }

        public async Task<Slot377MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
        {
            return await _maasApi.FreeSpinAsync(requestGuid);
        }

        public async Task<Slot377MaasPickBonusResponse> PickBonusGameAsync(string requestGuid, string pickPosition)
        {
            return await _maasApi.PlayBonusAsync(requestGuid, pickPosition);
        }
    }
}
