/*
 * Async contract that lists bonuses with SKU data and collects one bonus by int id or a batch of
 * ids, with the collect responses typed by the caller's T.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.NewBonus;

namespace Slots.Common.API
{
    public interface INewUserBonusApi
    {
        Task<IEnumerable<BonusWithSkuDataResponse>> GetBonusWithSkuDataAsync();

        Task<CollectBonusWithSkuDataResponse<T>> CollectBonusWithSkuData<T>(int bonusId);
        
        Task<BatchCollectUserBonusResponse<T>> CollectBonusBatchAsync<T>(IEnumerable<int> bonuses);
    }
}
