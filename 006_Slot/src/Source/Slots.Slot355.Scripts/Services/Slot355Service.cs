/*
 * Wraps this slot's server API for start game and the three spin kinds. Start game fetches the bet
 * list from the bet service, allowing a cached result, and attaches it to the server response. A
 * regular spin first exchanges the bet amount for bet data from the bet service. Free spin and
 * power play calls go straight to the API.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Slot.Slot.Slot355.Api;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.PowerPlay;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot355.Services
{
    public class Slot355Service : ISlot355Service
    {
        private readonly ISlot355MaasApi _maasApi;
        private readonly IMaasBetService _betService;

        public Slot355Service(ISlot355MaasApi maasApi, IMaasBetService betServce)
        {
            _maasApi = maasApi;
            _betService = betServce;
        }

        public async Task<Slot355MaasStartGameResponse> StartGameAsync()
        {
            // Only this await uses ConfigureAwait(false); the later awaits in these methods do not
            // call it.
            var spinResponse = await _maasApi.StartGameAsync().ConfigureAwait(false);

            var bets = await _betService.GetBetsWithCacheAsync(true);

            spinResponse.Bets = bets;

            return spinResponse;
        }

        public async Task<Slot355MaasSpinResponse> SpinAsync(long spinBet, string requestGuid)
        {
            // The bet service turns the bet amount into bet data, which is what the API spin call
            // receives in place of the raw amount.
            var betData = await _betService.GetBetTokenAsync(spinBet);

            return await _maasApi.SpinAsync(betData, requestGuid);
        }

        public async Task<Slot355MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
        {
            var spinResponse = await _maasApi.FreeSpinAsync(requestGuid);

            return spinResponse;
        }

        public async Task<Slot355MaasPowerPlaySpinResponse> PowerPlaySpinAsync(long bet, string requestGuid)
        {
            // Power play passes the raw bet amount to the API, with no lookup through the bet
            // service.
            var spinResponse = await _maasApi.PowerPlaySpinAsync(bet, requestGuid);

            return spinResponse;
        }
    }
}
