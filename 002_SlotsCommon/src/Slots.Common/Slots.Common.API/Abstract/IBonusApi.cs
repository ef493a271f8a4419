/*
 * Declares asynchronous bonus calls: listing the user's bonuses as a read-only collection,
 * collecting one by id and type string, reading recovery info for a BonusType, and checking for an
 * hourly bonus.
 */
using Slots.Common.API.Model.Bonus;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace Slots.Common.API.Abstract
{
    public interface IBonusApi
    {
        Task<IReadOnlyCollection<Bonus>> GetUserBonusesAsync();
        Task<CollectBonusResponse> CollectUserBonusAsync(long bonusId, string bonusType);
        Task<BonusRecoveryResponse> GetBonusRecoveryInfoAsync(BonusType bonusType);
        Task<BonusInfo> CheckForHourlyBonusAsync();
    }
}
