/*
 * Async contract with one parameterless call that returns an array of promotions.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Promotions;

namespace Slots.Common.API
{
    public interface IPromotionApi
    {
        Task<PromotionDto[]> GetPromotions();
    }
}
