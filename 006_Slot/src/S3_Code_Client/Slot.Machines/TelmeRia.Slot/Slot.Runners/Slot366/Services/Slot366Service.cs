/*
 * Forwards game requests to the MAAS API and adds bet handling around them. Start-game responses
 * get the cached bet list attached. Base spins first record the bet and exchange it for a bet
 * token. Free spins and respins pass only the request guid.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Maas;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Slot.Slot366.Api;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.ReSpin;

namespace TelmeRia.Slot.Slot.Slot366.Services
{
    /// <inheritdoc />
    public class Slot366Service : ISlot366Service
    {
        private readonly ISlot366MaasApi _maasApi;
        private readonly IMaasBetService _betService;
        private readonly LastPlayedBetStorage _lastPlayedBetStorage;

        /// <inheritdoc />
        public Slot366Service(
            ISlot366MaasApi maasApi,
            IMaasBetService betService,
            LastPlayedBetStorage lastPlayedBetStorage)
        {
            _maasApi = maasApi;
            _betService = betService;
            _lastPlayedBetStorage = lastPlayedBetStorage;
        }

        /// <inheritdoc />
        public async Task<Api.Dto.StartGame.Slot366MaasStartGameResponse> StartGameAsync()
        {
            var startGame = await _maasApi.StartGameAsync().ConfigureAwait(false);

            // The bet list is fetched only after the start-game call succeeds, and it overwrites
            // whatever the API put in Bets.
            var bets = await _betService.GetBetsWithCacheAsync(true);
            startGame.Bets = bets;

            return startGame;
        }

        /// <inheritdoc />
        public async Task<Api.Dto.Spin.Slot366MaasSpinResponse> SpinAsync(long spinBet, string requestGuid)
        {
            // The bet is stored before the token request and the spin, so it stays recorded even
            // if either call then fails.
            _lastPlayedBetStorage.LastPlayedBet = spinBet;

            var token = await _betService.GetBetTokenAsync(spinBet);

            return await _maasApi.SpinAsync(token, requestGuid);
        }

        /// <inheritdoc />
        public async Task<Slot366MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
        {
            // Unlike SpinAsync, no bet or token is sent here, and LastPlayedBet is left unchanged.
            return await _maasApi.FreeSpinAsync(requestGuid);
        }

        public async Task<Slot366MaasReSpinResponse> ReSpinAsync(string requestGuid)
        {
            return await _maasApi.ReSpinAsync(requestGuid);
        }
    }
}
