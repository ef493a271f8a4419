using System.Threading.Tasks;
using Slots.Common.API.Model.DailyBonus;

namespace Slots.Common.API
{
    public interface IDailyBonusApi
    {
        /// <summary>
        /// Gets Daily Bonus Info
        /// </summary>
        /// <param name="gameType">Game type to collect daily bonus.</param>
        Task<DailyBonusInfoResponse> GetDailyBonusInfoAsync(string gameType);

        /// <summary>
        /// Collects Daily Bonus.
        /// </summary>
        /// <param name="gameType">Game type to collect daily bonus.</param>
        Task<CollectDailyBonusResponse> CollectDailyBonusInfoAsync(string gameType, int friendsBonusCount = -1);
    }
}
