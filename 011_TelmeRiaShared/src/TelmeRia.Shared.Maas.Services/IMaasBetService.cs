/*
 * Asynchronous bet queries without cancellation tokens: cached bets, a token for one long bet
 * value, and eligibility bets.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Threading.Tasks;
using SessionBetsDto = TelmeRia.Shared.Maas.Api.Dto.MaasBetDto;

namespace TelmeRia.Shared.Maas.Services
{
    public interface IMaasBetService
    {
        Task<SessionBetsDto> GetBetsWithCacheAsync(bool forceUpdate);

        Task<string> GetBetTokenAsync(long bet);

        /// <summary>
        /// Maps int keys to long bet values.
        /// </summary>
        Task<IDictionary<int, long>> GetEligibilityBetsAsync();
    }
}
