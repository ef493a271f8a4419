/*
 * Async contract for bets on a machine: listing them, finding the closest bet to a base bet and
 * multiplier, and getting bets for given wagers.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.SmartBet;

namespace Slots.Common.API
{
    public interface ISmartBetApi
    {
        Task<BetsResponse> GetBetsAsync(int machineId);

        Task<BetResponse> GetClosestBetAsync(int machineId, int baseBet, int betMultiplier);

        Task<WagedBetsResponse> GetWagedBetsAsync(int machineId, int[] wagers);
    }
}
