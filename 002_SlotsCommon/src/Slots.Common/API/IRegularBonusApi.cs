/*
 * Async contract that reads regular bonus info and claims a bonus chosen by NewUserBonusType, with
 * the claim answered by a ClaimResponse.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.RegularBonus;
using Slots.Common.API.Model.TimeBonus;
using Slots.Common.API.Model.NewBonus;

namespace Slots.Common.API
{
    public interface IRegularBonusApi
    {
        Task<RegularBonusesResponse> GetRegularBonusesInfoAsync();
        
        Task<ClaimResponse> ClaimBonusAsync(NewUserBonusType bonusType);
    }
}
