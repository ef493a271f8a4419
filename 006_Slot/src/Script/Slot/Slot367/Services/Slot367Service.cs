/*
 * Wraps the slot's API calls. Start game and spin also call the bet service. Start game overwrites
 * the API's bets with the cached bet list. Spin first exchanges the bet amount for a bet token.
 * Free spins and respins pass straight through with only the request id.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Slot.Slot.Slot367.Api;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot367.Services
{
    public class Slot367Service : ISlot367Service
    {
        private readonly ISlot367MaasApi _maasApi;
        private readonly IMaasBetService _betService;

        public Slot367Service(ISlot367MaasApi maasApi,
            IMaasBetService betServce)
        {
            _maasApi = maasApi;
            _betService = betServce;
        }

        public async Task<Slot367MaasStartGameResponse> StartGameAsync()
        {
            // ConfigureAwait(false) applies only to this await; the later awaits capture the
            // context.
            var startGame = await _maasApi.StartGameAsync().ConfigureAwait(false);

            // The API's own Bets are replaced by the cached bet list.
            var bets = await _betService.GetBetsWithCacheAsync(true);
            startGame.Bets = bets;
            
            return startGame;
        }

        public async Task<Slot367MaasSpinResponse> SpinAsync(long spinBet, string requestGuid)
        {
            // The API takes a bet token, not the raw amount, so the token is fetched first.
            var bet = await _betService.GetBetTokenAsync(spinBet);
            return await _maasApi.SpinAsync(bet, requestGuid);
        }

        public async Task<Slot367MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
        {
            return await _maasApi.FreeSpinAsync(requestGuid);
        }
        
        public async Task<Slot367MaasReSpinResponse> ReSpinAsync(string requestGuid)
        {
            return await _maasApi.ReSpinAsync(requestGuid);
        }
    }
}
