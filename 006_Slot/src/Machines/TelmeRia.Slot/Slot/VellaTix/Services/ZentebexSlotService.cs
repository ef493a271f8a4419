/*
 * Wraps the game API and bet service so that each start or spin response carries bet data. Start
 * game loads the start data and the cached bet list one after another. It then runs the
 * eligibility-bet lookup and the personal jackpot bonus restore together and waits for both. A
 * paid spin first exchanges the bet amount for a bet token, then runs the spin and the eligibility
 * lookup concurrently. The four free-spin calls follow the same pattern against different
 * endpoints. Every spin result has its eligibility bets attached through AddBets.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Slot.Slot.VellaTix.Api;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.VellaTix.Services
{
    public class ZentebexSlotService: IZentebexSlotService
    {
        private readonly IVellaTixApi _maasApi;
        private readonly IMaasBetService _betService;
        private readonly IMaasPersonalJackpotRestoreBonusService _restoreBonusService;

        public ZentebexSlotService(IVellaTixApi maasApi, IMaasBetService betService, IMaasPersonalJackpotRestoreBonusService restoreBonusService)
        {
            _maasApi = maasApi;
            _betService = betService;
            _restoreBonusService = restoreBonusService;
        }

        public async Task<VellaTixStartGameResponse> StartGameAsync()
        {
            // These two awaits run one after the other, before the concurrent pair below starts.
            var startGame = await _maasApi.GetStartGameAsync().ConfigureAwait(false);
            MaasBetDto bets = await _betService.GetBetsWithCacheAsync(true);
            var eligibleBetsTask = _betService.GetEligibilityBetsAsync();
            var restoreBonusTask = _restoreBonusService.RestoreBonusesAsync();

            // The restore result is not used, but waiting on it means a failed restore makes
            // Task.WhenAll throw, and no start-game response is returned.
            await Task.WhenAll(eligibleBetsTask, restoreBonusTask);

            startGame.Bets = bets;
            // The task has already finished, so this await only takes its result.
            startGame.EligibilityBets = await eligibleBetsTask;

            return startGame;
        }

        public async Task<VellaTixSpinResponse> SpinAsync(long spinBet, string requestGuid)
        {
            // The spin call needs the bet token, so this lookup cannot overlap with it. The
            // eligibility lookup can, and is started alongside the spin.
            var bet = await _betService.GetBetTokenAsync(spinBet);
            var spinTask = _maasApi.SpinAsync(bet, requestGuid);
            var eligibleBetsTask = _betService.GetEligibilityBetsAsync();

            await Task.WhenAll(spinTask, eligibleBetsTask);

            var spinDto = await spinTask;
            // The response stores the bet amount the caller asked for, not the token.
            spinDto.Bet = spinBet;

            var eligibleBetsDto = await eligibleBetsTask;

            return AddBets(spinDto, eligibleBetsDto);
        }

        /// <summary>
        /// The eligibility lookup starts before the free-spin request so the two run concurrently.
        /// A failure in either fails the whole call.
        /// </summary>
        public async Task<VellaTixFreeSpinResponse> FreeSpinWildAsync(string requestGuid)
        {
            var eligibilityBetsTask = _betService.GetEligibilityBetsAsync();

            var spinTask = _maasApi.FreeSpinWildAsync(requestGuid);

            await Task.WhenAll(eligibilityBetsTask, spinTask);

            var spinDto = await spinTask;
            var eligibleBetsDto = await eligibilityBetsTask;

            return AddBets(spinDto, eligibleBetsDto);
        }

        public async Task<VellaTixFreeSpinResponse> FreeSpinSpinsAsync(string requestGuid)
        {
            var eligibilityBetsTask = _betService.GetEligibilityBetsAsync();
            
            var spinTask = _maasApi.FreeSpinSpinsAsync(requestGuid);
            
            await Task.WhenAll(eligibilityBetsTask, spinTask);

            var spinDto = await spinTask;
            var eligibleBetsDto = await eligibilityBetsTask;
            
            return AddBets(spinDto, eligibleBetsDto);
        }

        public async Task<VellaTixFreeSpinResponse> FreeSpinPrizeAsync(string requestGuid)
        {
            var eligibilityBetsTask = _betService.GetEligibilityBetsAsync();
            
            var spinTask = _maasApi.FreeSpinPrizeAsync(requestGuid);
            
            await Task.WhenAll(eligibilityBetsTask, spinTask);
            
            var spinDto = await spinTask;
            var eligibleBetsDto = await eligibilityBetsTask;
            
            return AddBets(spinDto, eligibleBetsDto);
        }

        public async Task<VellaTixFreeSpinResponse> FreeSpinWinsAsync(string requestGuid)
        {
            var eligibilityBetsTask = _betService.GetEligibilityBetsAsync();
            
            var spinTask = _maasApi.FreeSpinWinsAsync(requestGuid);
            
            await Task.WhenAll(eligibilityBetsTask, spinTask);

            var spinDto = await spinTask;
            var eligibleBetsDto = await eligibilityBetsTask;
            
            return AddBets(spinDto, eligibleBetsDto);
        }

        /// <summary>
        /// The constraint lets free-spin responses pass through as well as VellaTixSpinResponse.
        /// The same instance is changed and returned, replacing any EligibilityBets it held.
        /// </summary>
        private T AddBets<T>(T response, IDictionary<int, long> betsDto) where T: VellaTixSpinResponse
        {
            response.EligibilityBets = betsDto;

            return response;
        }
    }
}
