/*
 * Declares calls reading the schedule status of one promotion type and updating statuses for
 * several types at once.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.PrizeGame;

namespace Slots.Common.API.Abstract
{
    public interface IPromoScheduleApi
    {
        Task<PromoScheduleResponse> GetPromoScheduleStatus(string promotionType);
        Task UpdatePromotionsScheduleStatus(IEnumerable<string> promotionTypes);
    }
}
