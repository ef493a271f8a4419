/*
 * Async contract for reading accumulative bonuses and claiming one bonus by its type.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.AccumulativeBonus;

namespace Slots.Common.API.Abstract
{
    public interface IAccumulativeBonusApi
    {
        /// <summary>
        /// Takes any number of bonus types as a params array.
        /// </summary>
        Task<BonusesResponse> GetBonusesAsync(params AccumulativeBonusType[] bonusTypes);

        Task<ClaimBonusResponse> ClaimBonusAsync(AccumulativeBonusType bonusType);
    }
}
