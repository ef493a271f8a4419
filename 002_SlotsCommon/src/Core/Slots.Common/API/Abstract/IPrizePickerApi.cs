using System.Threading.Tasks;
using Slots.Common.API.Model.PrizeGame;

namespace Slots.Common.API.Abstract
{
    public interface IPrizePickerApi
    {
        /// <summary>
        /// Gets Prize Pool Information
        /// </summary>
        Task<PrizeGamePoolRewardsResponse> GetPrizePoolInfo(string gameType, string sourceOfGetCall);

        /// <summary>
        /// Picks prize from x position
        /// </summary>
        Task<PrizeGamePoolRewardsResponse> PickPrize(string gameType, int position);

        /// <summary>
        /// Collects prize for particular game and type
        /// </summary>
        Task<PrizeGamePoolRewardsResponse> CollectPrize(string gameType, int position);
    }
}
