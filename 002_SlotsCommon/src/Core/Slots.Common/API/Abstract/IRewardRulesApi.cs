/*
 * Declares reward rule lookups by rule type, either without a machine or for a given machine id,
 * plus bundle rewards by rule id and rewarded machines by package type.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.RewardRules;
using Slots.Common.API.Model.Collectibles;

namespace Slots.Common.API.Abstract
{
    public interface IRewardRulesApi
    {
        /// <summary>
        /// Not Slot Specific
        /// </summary>
        Task<RewardRulesResponse> GetRewardsAsync(RewardRulesType type);
        
        Task<RewardRulesResponse> GetRewardsAsync(RewardRulesType type, int machineId);

        Task<RewardRulesResponse> GetRewardsOfBundleTypeAsync(int ruleId, int machineId);

        Task<RewardedMachinesResponse> GetRewardedMachinesAsync(RewardRulesType type, string packageType);
    }
}
