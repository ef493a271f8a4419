/*
 * Async contract that reads time bonus info and special bonus settings, and claims a special bonus
 * chosen by NewUserBonusType, answered by a ClaimResponse.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.NewBonus;
using Slots.Common.API.Model.TimeBonus;

namespace Slots.Common.API
{
    public interface ITimeBonusApi
    {
        Task<TimeBonusInfoResponse> GetTimeBonusInfoAsync();

        Task<SpecialBonusSettingsResponse> GetSpecialBonusSettingAsync();
        
        Task<ClaimResponse> ClaimSpecialBonusAsync(NewUserBonusType bonusType);
    }
}
